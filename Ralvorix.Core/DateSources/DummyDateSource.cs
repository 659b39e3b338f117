/*
 * Date source that returns one fixed DateTime on every call. The value is given directly or built
 * at midnight from year, month and day.
 */
using System;

namespace Ralvorix.Core.DateSources
{
    public class DummyDateSource : IDateSource
    {
        private DateTime result;

        public DummyDateSource(DateTime result)
        {
            this.result = result;
        }

        public DummyDateSource(int year, int month, int day) : this(new DateTime(year, month, day))
        {
        }

        public DateTime GetDate()
        {
            return result;
        }
    }
}
