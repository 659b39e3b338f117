/*
 * Builds a name-sorted table of active agents who share a team with the current user and who
 * currently hold a running session. Team members are loaded from the database and their usernames
 * stripped of diacritics. The application-wide session dictionary is then reduced to one entry per
 * domain and diacritic-free username. Each remaining session is matched against the team rows with
 * a DataTable filter, and the first matching row is copied once into the public ActiveAgents
 * field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Profile;
using System.Data;

using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using GARTATRO;
using System.Web.UI;

public partial class Widgets_ActiveAgents : BaseControl
{
    #region Properties
    /// <summary>
    /// Filled by Page_Load with rows holding name, username, userdomain, userid and img, ordered by
    /// name.
    /// </summary>
    public DataTable ActiveAgents;
    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        
        Dictionary<string, WebUser> unique = new Dictionary<string,WebUser>();
        // Returns active agents of every team the current user belongs to, where the user is
        // matched by username and domain; DISTINCT keeps one row per agent even when teams
        // overlap.
        DataTable teamMembers = DB.ExecuteDataset("SELECT DISTINCT u.name, u.username, u.userdomain, u.userid, u.img\nFROM            htblagents AS a INNER JOIN\n                         htblusers AS u ON a.userid = u.userid INNER JOIN\n                         htblagentteam AS at ON at.agentid = a.agentid INNER JOIN\n                         htblteams AS t ON t.teamid = at.teamid\nWHERE        (a.active = 1) AND (t.teamid IN\n                             (SELECT        t.teamid\n                               FROM            htblteams AS t INNER JOIN\n                                                         htblagentteam AS at ON at.teamid = t.teamid INNER JOIN\n                                                         htblagents AS a ON a.agentid = at.agentid INNER JOIN\n                                                         htblusers AS u ON u.userid = a.userid\n                               WHERE        (u.username = @p1) AND (u.userdomain = @p2))) ", DB.NewDBParameter("@p1", GARTATRO.User.Current().UserName), DB.NewDBParameter("@p2", GARTATRO.User.Current().UserDomain));
        foreach(DataRow dr in teamMembers.Rows)
        {
            // Stripping accents here lets the later filters match diacritic-free session
            // usernames, e.g. "José" is stored as "Jose".
            dr["username"] = RemoveDiacritics(dr["username"].ToString());
        }
        // The session dictionary is shared application state, so it is read while holding its
        // application lock object.
        lock (Application["lock_runningSessions"])
        {
            Dictionary<string, WebUser> sessions = (Dictionary<string, WebUser>)Application["runningSessions"];
            foreach (KeyValuePair<string, WebUser> item in sessions)
            {
                bool add = true;
                foreach(KeyValuePair<string,WebUser> user in unique)
                {
                    // Keeps only the first session seen per user, so sessions for "José" and
                    // "Jose" in one domain collapse to one entry.
                    if(user.Value.UserDomain == item.Value.UserDomain && RemoveDiacritics(user.Value.UserName) == RemoveDiacritics(item.Value.UserName))
                    {
                        add = false;
                        break;
                    }
                }

                if(add)
                {
                    unique.Add(item.Key, item.Value);
                }
            }
        }

        // Clone copies the columns but none of the rows.
        ActiveAgents = teamMembers.Clone();
        foreach (KeyValuePair<string, WebUser> item in unique)
        {
            // Quotes are doubled so a name like O'Brien cannot break the filter expression.
            DataRow[] teamMemberActive = teamMembers.Select("username = '" + EscapeFilterValue(RemoveDiacritics(item.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(item.Value.UserDomain) + "'");
            if (teamMemberActive.Count() != 0)
            {
                // DataTable filters ignore case by default while the dedupe above does not, so
                // "JOSE" and "jose" sessions can match one row; this adds it only once.
                if (ActiveAgents.Select("username = '" + EscapeFilterValue(RemoveDiacritics(item.Value.UserName)) + "' AND userdomain = '" + EscapeFilterValue(item.Value.UserDomain) + "'").Count() == 0)
                {
                    ActiveAgents.Rows.Add(teamMemberActive[0].ItemArray);
                }
            }
        }

        DataView ActiveAgentsView = ActiveAgents.DefaultView;
        ActiveAgentsView.Sort = "name ASC";
        // Sorting through the default view and ToTable replaces the field with a new sorted table.
        ActiveAgents = ActiveAgentsView.ToTable();
    }

    #endregion

    private static string EscapeFilterValue(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    public static string RemoveDiacritics(string text)
    {
        // FormD splits "é" into "e" plus a combining accent; skipping non-spacing marks drops the
        // accent, and FormC recomposes what remains.
        string formD = text.Normalize(NormalizationForm.FormD);
        StringBuilder builder = new StringBuilder();

        foreach (var ch in formD)
        {
            var uc = CharUnicodeInfo.GetUnicodeCategory(ch);
            if (uc != UnicodeCategory.NonSpacingMark)
            {
                builder.Append(ch);
            }
        }

        return builder.ToString().Normalize(NormalizationForm.FormC);
    }
}
