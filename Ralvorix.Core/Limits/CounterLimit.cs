/*
 * Reports a limit as exceeded when a counter's current count goes above a fixed number.
 */
using Ralvorix.Core.Counters;

namespace Ralvorix.Core.Limits
{
    public class CounterLimit : ILimit
    {
        private readonly ICounter counter;
        private readonly int limit;

        public CounterLimit(int limit, ICounter counter)
        {
            this.limit = limit;
            this.counter = counter;
        }

        public bool IsOverLimit()
        {
            // The test is strictly greater, so limit 5 with count 5 gives false. The counter is
            // queried again on every call.
            return counter.Count() > limit;
        }
    }
}
