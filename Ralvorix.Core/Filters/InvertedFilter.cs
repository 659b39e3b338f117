/*
 * Filter that returns the opposite of a wrapped filter's answer for the same input.
 */
namespace Ralvorix.Core.Filters
{
    public class InvertedFilter<T> : IFilter<T>
    {
        private readonly IFilter<T> internalFilter;

        public InvertedFilter(IFilter<T> internalFilter)
        {
            this.internalFilter = internalFilter;
        }

        public bool IsMatch(T obj)
        {
            return !internalFilter.IsMatch(obj);
        }
    }
}
