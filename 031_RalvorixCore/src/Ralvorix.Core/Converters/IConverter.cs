namespace Ralvorix.Core.Converters
{
    public interface IConverter<in Tin, out Tout>
    {
        Tout Convert(Tin obj);
    }
}
