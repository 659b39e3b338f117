/*
 * Declares a yes-or-no check of whether something has gone over its limit.
 */
namespace Ralvorix.Core.Limits
{
    public interface ILimit
    {
        bool IsOverLimit();
    }
}
