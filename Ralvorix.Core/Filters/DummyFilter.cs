/*
 * Filter whose IsMatch returns the fixed result given at construction, whatever the input.
 */
namespace Ralvorix.Core.Filters
{
    public class DummyFilter<T> : IFilter<T>
    {
        private readonly bool result;

        public DummyFilter(bool result)
        {
            this.result = result;
        }

        public bool IsMatch(T obj)
        {
            return result;
        }
    }
}
