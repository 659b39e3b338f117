/*
 * Replaces a value that appears as a dictionary key with its mapped value and returns every other
 * value unchanged.
 */
using System.Collections.Generic;

namespace Ralvorix.Core.Converters
{
    class DictionaryConverter<T> : IConverter<T>
    {
        private readonly Dictionary<T, T> dict;

        public DictionaryConverter(Dictionary<T, T> dict)
        {
            this.dict = dict;
        }

        public DictionaryConverter(T from, T to) : this(new Dictionary<T, T> { { from, to } })
        {
        }

        public T Convert(T obj)
        {
            T result;
            // Lookup uses the dictionary's comparer. With the (from, to) constructor, only from is
            // replaced with to.
            return dict.TryGetValue(obj, out result) ? result : obj;
        }
    }
}
