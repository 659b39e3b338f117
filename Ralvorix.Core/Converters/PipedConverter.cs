/*
 * Chains converters so that each receives the previous one's output.
 */
using System.Collections.Generic;

namespace Ralvorix.Core.Converters
{
    public class PipedConverter<T> : IConverter<T>
    {
        private readonly List<IConverter<T>> converters;

        public PipedConverter(params IConverter<T>[] converters)
        {
            // The array's elements are copied into a new list, so later changes to the caller's
            // array do not alter the pipe.
            this.converters = new List<IConverter<T>>(converters);
        }

        public T Convert(T obj)
        {
            // Converters run in argument order. With none given, the input is returned unchanged.
            foreach (var converter in converters)
            {
                obj = converter.Convert(obj);
            }

            return obj;
        }
    }
}
