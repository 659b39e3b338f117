using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Xml.Linq;

namespace GARTATRO
{
    /// <summary>
    /// A dashboard widget: a page that the dashboard loads into one of its boxes. The box's id comes in the
    /// request (TabControlID); the widget's settings form posts back to the widget, and the widget's state
    /// (State) is kept in tsysWidgetStates per user and box.
    /// </summary>
    public class BaseControl : Page
    {
        /// <summary>The widget's settings, as its settings form last saved them; null when none are saved.</summary>
        public XElement State { get; set; }

        /// <summary>The id of the dashboard box that shows this widget.</summary>
        public int TabControlID
        {
            get
            {
                int id;
                int.TryParse(Request["TabControlID"], out id);
                return id;
            }
        }

        /// <summary>The address that the widget's settings form posts to: the widget itself, in its box.</summary>
        public string FormAction
        {
            get { return Request.Url.AbsolutePath + "?TabControlID=" + TabControlID; }
        }

        /// <summary>The number of feed items that a feed widget shows: the feedcount of its saved state, 10 when that is empty.</summary>
        public string MyCount
        {
            get
            {
                if (State == null) LoadState();
                string count = State == null ? null : (string)State.Element("feedcount");
                return string.IsNullOrEmpty(count) ? "10" : count;
            }
        }

        /// <summary>The script that reloads the widget's box after the given seconds.</summary>
        public string AutoRefresh(int seconds)
        {
            return "<script type=\"text/javascript\">setTimeout(function () { window.location.reload(); }, " + seconds * 1000 + ");</script>";
        }

        /// <summary>True when the settings form was posted.</summary>
        public bool IsSaveState()
        {
            return Request.HttpMethod == "POST";
        }

        /// <summary>When the settings form was posted, keeps postedState (the settings as the form sent them); otherwise reads the saved state.</summary>
        public void SaveOrLoadState(XElement postedState)
        {
            if (IsSaveState())
            {
                State = postedState;
                SaveState();
            }
            else
            {
                LoadState();
            }
        }

        /// <summary>Keeps State in the database for this user and box.</summary>
        public void SaveState()
        {
            DB.ExecuteNonQuery("DELETE FROM tsysWidgetStates WHERE TabControlID = @id AND Userdomain = @domain AND Username = @name", StateKey());
            var parameters = new List<IDbDataParameter>(StateKey());
            parameters.Add(DB.NewDBParameter("@state", State == null ? null : State.ToString()));
            DB.ExecuteNonQuery("INSERT INTO tsysWidgetStates (TabControlID, Userdomain, Username, State) VALUES (@id, @domain, @name, @state)", parameters.ToArray());
        }

        /// <summary>Reads State back from the database; null when this user has saved none for this box.</summary>
        public void LoadState()
        {
            var rows = DB.ExecuteDataset("SELECT State FROM tsysWidgetStates WHERE TabControlID = @id AND Userdomain = @domain AND Username = @name", StateKey());
            State = rows.Rows.Count > 0 && rows.Rows[0]["State"] != DBNull.Value ? XElement.Parse(rows.Rows[0]["State"].ToString()) : null;
        }

        private IDbDataParameter[] StateKey()
        {
            var user = GARTATRO.User.Current();
            return new[] { DB.NewDBParameter("@id", TabControlID), DB.NewDBParameter("@domain", user.UserDomain), DB.NewDBParameter("@name", user.UserName) };
        }
    }
}
