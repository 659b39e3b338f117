/*
 * Wraps another chain and decides with a filter whether each added item reaches it. Reads and
 * enumeration pass straight through.
 */
using System.Collections;
using System.Collections.Generic;
using Ralvorix.Core.Filters;

namespace Ralvorix.Core.Collections.Chains
{
    public class FilteredChain<T> : IChain<T>
    {
        private readonly IChain<T> internalChain;
        private readonly IFilter<T> filter;

        public FilteredChain(IFilter<T> filter, IChain<T> chain = null)
        {
            internalChain = chain ?? new ListChain<T>();
            this.filter = filter;
        }

        public T GetFirst()
        {
            return internalChain.GetFirst();
        }

        public void AddFirst(T obj)
        {
            // An item the filter matches is dropped silently, and only non-matching items are
            // inserted. With a DummyFilter(true), for example, nothing is ever added.
            if (filter.IsMatch(obj)) return;

            internalChain.AddFirst(obj);
        }

        public void AddLast(T obj)
        {
            if (filter.IsMatch(obj)) return;

            internalChain.AddLast(obj);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return internalChain.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
