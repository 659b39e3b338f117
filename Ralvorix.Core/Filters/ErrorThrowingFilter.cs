/*
 * Filter whose IsMatch never returns a value: it throws the exception given at construction, or a
 * plain Exception by default. The same instance is thrown on every call.
 */
using System;

namespace Ralvorix.Core.Filters
{
    public class ErrorThrowingFilter<T> : IFilter<T>
    {
        private readonly Exception result;

        public ErrorThrowingFilter() : this(new Exception())
        {
        }

        public ErrorThrowingFilter(Exception result)
        {
            this.result = result;
        }

        public bool IsMatch(T obj)
        {
            throw result;
        }
    }
}
