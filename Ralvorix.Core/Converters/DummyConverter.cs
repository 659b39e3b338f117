/*
 * Two converters that ignore their input and return the value given at construction on every call.
 * One serves the two-type interface and the other the single-type one.
 */
namespace Ralvorix.Core.Converters
{
    class DummyConverter<Tin, Tout> : IConverter<Tin, Tout>
    {
        private readonly Tout result;

        public DummyConverter(Tout result)
        {
            this.result = result;
        }

        public Tout Convert(Tin obj)
        {
            return result;
        }
    }

    class DummyConverter<T> : IConverter<T>
    {
        private readonly T result;

        public DummyConverter(T result)
        {
            this.result = result;
        }

        public T Convert(T obj)
        {
            return result;
        }
    }
}
