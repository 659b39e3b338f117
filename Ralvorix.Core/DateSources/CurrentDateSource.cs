/*
 * Supplies the current local time from DateTime.Now on each GetDate call.
 */
using System;

namespace Ralvorix.Core.DateSources
{
    public class CurrentDateSource : IDateSource
    {
        public DateTime GetDate()
        {
            return DateTime.Now;
        }
    }
}
