/*
 * Counter that returns the number fixed at construction on every Count call.
 */
namespace Ralvorix.Core.Counters
{
    public class DummyCounter : ICounter
    {
        private readonly int result;

        public DummyCounter(int result)
        {
            this.result = result;
        }

        public int Count()
        {
            return result;
        }
    }
}
