/*
 * Declares an enumerable sequence that can be read at its front and extended at either end.
 */
using System.Collections.Generic;

namespace Ralvorix.Core.Collections.Chains
{
    public interface IChain<T> : IEnumerable<T>
    {
        T GetFirst();
        void AddFirst(T obj);
        void AddLast(T obj);
    }
}
