using System;
using System.Collections.Generic;
using System.Web;

namespace ASP
{
    /// <summary>
    /// The application class that Global.asax names; pages cast Context.ApplicationInstance to it.
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            Application["IsSqlServer"] = GARTATRO.DB.IsSqlServer;
            Application["lock_runningSessions"] = new object();
            Application["runningSessions"] = new Dictionary<string, GARTATRO.WebUser>();
            GARTATRO.DB.CreateDatabaseIfMissing();
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            GARTATRO.User.Create();
        }

        protected void Session_End(object sender, EventArgs e)
        {
            GARTATRO.User.Remove(Application, Session.SessionID);
        }
    }
}
