using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace GARTATRO.WS.Exclude
{
    /// <summary>An event reminder of a helpdesk user (htbleventreminders); DueString is the due time, yyyy-MM-dd HH:mm:ss.</summary>
    public class EventReminder
    {
        public int ReminderID { get; set; }
        public string Description { get; set; }
        public string DueString { get; set; }

        public EventReminder Clone()
        {
            return (EventReminder)MemberwiseClone();
        }
    }

    /// <summary>The helpdesk data that a user's pages keep at hand, read when the user first asks for it (User.Cache).</summary>
    public class JsHelpdeskCache
    {
        public object EventReminder_lock = new object();
        public List<EventReminder> EventReminders { get; private set; }

        public JsHelpdeskCache(int userId)
        {
            EventReminders = DB.ExecuteDataset("SELECT reminderid, description, due FROM htbleventreminders WHERE userid = @p1 ORDER BY due", DB.NewDBParameter("@p1", userId))
                .Rows.Cast<DataRow>().Select(row => new EventReminder
                {
                    ReminderID = (int)row["reminderid"],
                    Description = row["description"].ToString(),
                    DueString = ((System.DateTime)row["due"]).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                }).ToList();
        }

        /// <summary>A copy whose reminders can be changed without changing the cache; it shares the cache's lock.</summary>
        public JsHelpdeskCache Clone()
        {
            lock (EventReminder_lock)
            {
                var clone = (JsHelpdeskCache)MemberwiseClone();
                clone.EventReminders = EventReminders.Select(reminder => reminder.Clone()).ToList();
                return clone;
            }
        }
    }
}
