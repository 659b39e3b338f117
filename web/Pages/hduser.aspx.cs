/*
 * Loads the helpdesk user named by the uid request value and chooses which of that user's non-spam
 * tickets, sent by them or linked to them, to list newest first. A non-agent viewing their own
 * record gets all of these. An agent gets them too, but an agent without team-management
 * permission sees only the tickets in one of the agent's teams, assigned to the agent or sent by
 * the current user. Anyone else gets an empty table.
 */
using System;
using System.Web;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.WS;

public partial class hduser : GARTATRO.NoViewStatePage
{
    public DataTable ticketlogons = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
	{
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Any edit value other than exactly "1" leaves editing at whatever value it already holds.
        if (Request["edit"] == "1") editing = true;
        hduserdata = DB.ExecuteDataset("SELECT htblusers.* FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", Request["uid"])); ;
        if (!GARTATRO.User.Current().IsAgent() && hduserdata.Rows[0]["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())
        {
            tickets = DB.ExecuteDataset("SELECT * FROM htblticket WHERE (fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND spam <> 1 ORDER by date DESC", true, DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]));
        }
        else
        {
            if (GARTATRO.User.Current().IsAgent())
            {
                bool teamrestricted = !GARTATRO.User.Current().IsInRole(Permission.ManageTeams);

                // In the restricted case the inner join keeps only tickets that have a team row,
                // so a ticket with no team row is not listed even when it is assigned to the
                // agent.
                string query = "SELECT htblticket.* FROM htblticket " +
                    (teamrestricted ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "") +
                    "WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1 " +
                    (teamrestricted ? "AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid) " : "") +
                   "ORDER by date DESC";

                tickets = DB.ExecuteDataset(
                    query, 
                    true,
                    DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]), 
                    DB.NewDBParameter("@aid", GARTATRO.User.Current().AgentID),
                    DB.NewDBParameter("@uid", GARTATRO.User.Current().UserID)
                );
            }
            else
            {
                tickets = new DataTable();
            }
        }
    }
}
