/*
 * Wraps another chain so that each item added at either end first goes through the converter.
 * Reads and enumeration go straight to the wrapped chain. Items already in a supplied chain are
 * never converted.
 */
using System.Collections;
using System.Collections.Generic;
using Ralvorix.Core.Converters;

namespace Ralvorix.Core.Collections.Chains
{
    public class ConverterChain<T> : IChain<T>
    {
        private readonly IChain<T> internalChain;
        private readonly IConverter<T> converter;

        public ConverterChain(IConverter<T> converter, IChain<T> chain = null)
        {
            // With no chain given, a new ListChain is used, so converted items keep their
            // insertion order at both ends.
            internalChain = chain ?? new ListChain<T>();
            this.converter = converter;
        }

        public T GetFirst()
        {
            return internalChain.GetFirst();
        }

        public void AddFirst(T obj)
        {
            // The converted value is stored, not the argument, e.g. a Truncator(3) turns "abcdef"
            // into "abc" before it is inserted.
            obj = converter.Convert(obj);
            internalChain.AddFirst(obj);
        }

        public void AddLast(T obj)
        {
            obj = converter.Convert(obj);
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
