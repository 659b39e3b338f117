/*
 * Declares a source of an integer count, which CounterLimit compares with its limit.
 */
namespace Ralvorix.Core.Counters
{
    public interface ICounter
    {
        int Count();
    }
}
