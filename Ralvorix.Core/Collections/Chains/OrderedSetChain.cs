/*
 * Keeps each value at most once, using the list's Equals-based Contains and Remove to find
 * duplicates, and otherwise behaves like a list-backed chain.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ralvorix.Core.Collections.Chains
{
    public class OrderedSetChain<T> : IChain<T>
    {
        private readonly List<T> list = new List<T>();

        public T GetFirst()
        {
            return list.FirstOrDefault();
        }

        public void AddFirst(T obj)
        {
            // A value already present is moved to the front rather than duplicated. Each call
            // scans the list twice.
            if (list.Contains(obj))
                list.Remove(obj);

            list.Insert(0, obj);
        }

        public void AddLast(T obj)
        {
            // AddLast leaves an existing equal item where it is, so it never moves a value
            // backward.
            if (list.Contains(obj)) return;

            list.Add(obj);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
