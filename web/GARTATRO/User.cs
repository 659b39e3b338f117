using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO
{
    /// <summary>
    /// The signed-in user of a web session: his name as the web server signed him in (LOGON_USER,
    /// DOMAIN\name), his rights from tsysWebUserRights, and his helpdesk identity from htblusers/htblagents.
    /// The users of the running sessions are kept in Application["runningSessions"], keyed by session ID.
    /// </summary>
    public class User
    {
        private readonly HashSet<Permission> rights = new HashSet<Permission>();

        public string UserName { get; private set; }
        public string UserDomain { get; private set; }
        public int UserID { get; private set; }
        public int AgentID { get; private set; }
        public string DateFormat { get; private set; }
        public string DateFormatTime { get; private set; }
        public string Lang { get; private set; }

        private GARTATRO.WS.Exclude.JsHelpdeskCache cache;

        /// <summary>The user's helpdesk cache, read when first asked for.</summary>
        public GARTATRO.WS.Exclude.JsHelpdeskCache Cache
        {
            get { return cache ?? (cache = new GARTATRO.WS.Exclude.JsHelpdeskCache(UserID)); }
        }

        private User(string userDomain, string userName)
        {
            UserDomain = userDomain;
            UserName = userName;
            DateFormat = "yyyy-MM-dd";
            DateFormatTime = "HH:mm:ss";
            Lang = "en";
            UserID = -1;
            AgentID = -1;

            var rows = DB.ExecuteDataset("SELECT Permission FROM tsysWebUserRights WHERE Userdomain = @p1 AND Username = @p2",
                DB.NewDBParameter("@p1", userDomain), DB.NewDBParameter("@p2", userName));
            foreach (DataRow row in rows.Rows)
            {
                Permission permission;
                if (Enum.TryParse(row["Permission"].ToString(), true, out permission)) rights.Add(permission);
            }

            var helpdesk = DB.ExecuteDataset("SELECT htblusers.userid, htblagents.agentid, htblagents.active FROM htblusers LEFT JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userdomain = @p1 AND htblusers.username = @p2",
                DB.NewDBParameter("@p1", userDomain), DB.NewDBParameter("@p2", userName));
            if (helpdesk.Rows.Count > 0)
            {
                UserID = Convert.ToInt32(helpdesk.Rows[0]["userid"]);
                if (helpdesk.Rows[0]["agentid"] != DBNull.Value && Convert.ToBoolean(helpdesk.Rows[0]["active"]))
                {
                    AgentID = Convert.ToInt32(helpdesk.Rows[0]["agentid"]);
                }
            }
        }

        /// <summary>The user of this request's session, or null when the session has none (or there is no session cookie).</summary>
        public static User Current()
        {
            var context = HttpContext.Current;
            string sessionId = context.Session != null ? context.Session.SessionID
                : context.Request.Cookies["ASP.NET_SessionId"] != null ? context.Request.Cookies["ASP.NET_SessionId"].Value : null;
            if (sessionId == null || context.Application["lock_runningSessions"] == null) return null;

            lock (context.Application["lock_runningSessions"])
            {
                WebUser webUser;
                var sessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                return sessions.TryGetValue(sessionId, out webUser) ? webUser.User : null;
            }
        }

        /// <summary>Builds the user that the web server signed in and keeps him for this session.</summary>
        public static void Create()
        {
            var context = HttpContext.Current;
            string logon = context.Request.ServerVariables["LOGON_USER"];
            if (string.IsNullOrEmpty(logon) || context.Session == null) return;

            int slash = logon.IndexOf('\\');
            var user = new User(slash < 0 ? "" : logon.Substring(0, slash), logon.Substring(slash + 1));
            var webUser = new WebUser(user, context.Request);
            lock (context.Application["lock_runningSessions"])
            {
                ((Dictionary<string, WebUser>)context.Application["runningSessions"])[context.Session.SessionID] = webUser;
            }
        }

        /// <summary>Forgets the user of an ended session.</summary>
        public static void Remove(HttpApplicationState application, string sessionId)
        {
            lock (application["lock_runningSessions"])
            {
                ((Dictionary<string, WebUser>)application["runningSessions"]).Remove(sessionId);
            }
        }

        public bool IsInRole(Permission permission)
        {
            if (permission == Permission.All || permission == Permission.Normal || permission == Permission.NotAllowed)
            {
                return IsInRole(Permission.WEBSITE_LOGON);
            }
            if (permission == Permission.Agent && IsAgent()) return true;
            return rights.Contains(permission) || rights.Contains(Permission.Administrator) || rights.Contains(Permission.RALVORIX_ADMIN);
        }

        public bool IsAgent()
        {
            return AgentID > 0;
        }

        public void CheckUserWebsiteAccess()
        {
            CheckRoleRedirect(Permission.WEBSITE_LOGON);
        }

        /// <summary>Turns the user away to noaccess.aspx when he lacks the permission.</summary>
        public void CheckRoleRedirect(Permission permission)
        {
            if (!IsInRole(permission)) Deny(WebUser.GetPermissionDescription(permission));
        }

        public void CheckAgentRedirect()
        {
            if (!IsAgent()) Deny("Agent Permissions");
        }

        private static void Deny(string permissions)
        {
            HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + Uri.EscapeDataString(permissions));
        }
    }

    /// <summary>A running web session: who is signed in, and from which computer.</summary>
    public class WebUser
    {
        internal User User { get; private set; }
        public string UserName { get { return User.UserName; } }
        public string UserDomain { get { return User.UserDomain; } }
        public string Displayname { get; private set; }
        public Dictionary<string, string> Computer { get; private set; }

        internal WebUser(User user, HttpRequest request)
        {
            User = user;
            var names = DB.ExecuteDataset("SELECT Displayname FROM tblADusers WHERE Userdomain = @p1 AND Username = @p2",
                DB.NewDBParameter("@p1", user.UserDomain), DB.NewDBParameter("@p2", user.UserName));
            Displayname = names.Rows.Count > 0 ? names.Rows[0]["Displayname"].ToString() : user.UserName;
            string host = request.UserHostName ?? request.UserHostAddress ?? "";
            int dot = host.IndexOf('.');
            Computer = new Dictionary<string, string>
            {
                { "Computername", dot > 0 && !char.IsDigit(host[0]) ? host.Substring(0, dot) : host },
                { "Domain", dot > 0 && !char.IsDigit(host[0]) ? host.Substring(dot + 1) : "" }
            };
        }

        /// <summary>The name of a permission as the configuration pages show it.</summary>
        public static string GetPermissionDescription(Permission permission)
        {
            switch (permission)
            {
                case Permission.WEBSITE_LOGON: return "Website access";
                case Permission.RALVORIX_ADMIN: return "Ralvorix administrator";
                case Permission.editIT: return "Edit IT";
                case Permission.maps: return "Maps";
                case Permission.nodes: return "Nodes";
                default: return permission.ToString().Replace("_", " ");
            }
        }
    }
}
