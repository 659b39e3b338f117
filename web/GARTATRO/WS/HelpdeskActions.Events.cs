using System;
using System.Globalization;
using System.Web;

namespace GARTATRO.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The due time of an event reminder (yyyy-MM-dd HH:mm:ss) as the user reads it, HTML-encoded: "Due …", or
        /// "Overdue since …" once the time has passed. Other text is only encoded.
        /// </summary>
        public static string TranslateEventInfo(string eventInfo)
        {
            DateTime due;
            if (!DateTime.TryParseExact(eventInfo, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out due))
            {
                return HttpUtility.HtmlEncode(eventInfo);
            }
            return Tr.Do(due < DateTime.Now ? "Overdue since" : "Due", Tr.TranslationEncoding.Html) + " " + HttpUtility.HtmlEncode(eventInfo);
        }
    }
}
