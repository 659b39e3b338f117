/*
 * Cuts strings down to a maximum length fixed at construction, which must not be negative.
 */
using System;

namespace Ralvorix.Core.Converters.Strings
{
    public class Truncator : IConverter<string>
    {
        private readonly int maxLength;

        public Truncator(int maxLength)
        {
            if (maxLength < 0) throw new ArgumentOutOfRangeException("maxLength", maxLength, "Length cannot be negative");
            this.maxLength = maxLength;
        }

        public string Convert(string s)
        {
            // Null yields an empty string, so the result is never null.
            if (s == null) return "";
            if (s.Length <= maxLength) return s;
            
            // For example, maxLength 3 turns "abcdef" into "abc". A maxLength of 0 gives an empty
            // string.
            return s.Substring(0, maxLength);
        }
    }
}
