/*
 * Limit that returns the fixed answer given at construction on every call.
 */
namespace Ralvorix.Core.Limits
{
    public class DummyLimit : ILimit
    {
        private readonly bool result;

        public DummyLimit(bool result)
        {
            this.result = result;
        }

        public bool IsOverLimit()
        {
            return result;
        }
    }
}
