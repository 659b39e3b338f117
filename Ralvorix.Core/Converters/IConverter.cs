/*
 * Declares converter contracts: one maps a Tin to a Tout, with variance, and one maps a T to
 * another T.
 */
namespace Ralvorix.Core.Converters
{
    public interface IConverter<in Tin, out Tout>
    {
        Tout Convert(Tin obj);
    }

    public interface IConverter<T>
    {
        T Convert(T obj);
    }
}
