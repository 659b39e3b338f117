/*
 * Declares a predicate over T, contravariant so a filter for a base type can serve a derived one.
 */
namespace Ralvorix.Core.Filters
{
    public interface IFilter<in T>
    {
        bool IsMatch(T obj);
    }
}
