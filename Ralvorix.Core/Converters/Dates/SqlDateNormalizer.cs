/*
 * Fits DateTime values into the range SqlDateTime can hold. Convert clamps a value to the nearest
 * bound, while Verify turns an out-of-range value into null. In both the nullable forms, null
 * passes through.
 */
using System;
using System.Data.SqlTypes;

namespace Ralvorix.Core.Converters.Dates
{
    public class SqlDateNormalizer :
        IConverter<DateTime>, IConverter<DateTime?>,
        IConverter<DateTime, DateTime>, IConverter<DateTime?, DateTime?>
    {
        public DateTime Convert(DateTime date)
        {
            // A value below the SQL minimum becomes that minimum, so DateTime.MinValue maps to
            // SqlDateTime.MinValue.
            if (date < (DateTime)SqlDateTime.MinValue) return (DateTime)SqlDateTime.MinValue;
            if (date > (DateTime)SqlDateTime.MaxValue) return (DateTime)SqlDateTime.MaxValue;

            return date;
        }

        public DateTime? Convert(DateTime? obj)
        {
            if (!obj.HasValue) return null;

            return Convert(obj.Value);
        }

        public DateTime? Verify(DateTime? obj)
        {
            if (!obj.HasValue) return null;
            // Unlike Convert, this does not clamp: a value outside either bound yields null.
            if (obj.Value < (DateTime)SqlDateTime.MinValue || obj.Value > (DateTime)SqlDateTime.MaxValue)
            {
                return null;
            }

            return obj;
        }
    }
}
