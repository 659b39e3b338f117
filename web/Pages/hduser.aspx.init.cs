/*
 * Loads a helpdesk user's details and recent ticket logons for the page, keyed by the "uid" query
 * value. The user info, edit flag and ticket tables are stored in session state, so they last
 * across requests in the same session. If the uid is empty or matches no user, the page redirects
 * to default.aspx. Each logon row is then given the subject, type and state of its ticket.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;

public partial class hduser
{
    protected void Page_Init(object sender, EventArgs e)
    {
        GARTATRO.SqlString uid = GARTATRO.QueryString.GetString("uid");
        if ((string)uid != "")
        {
            hduserdata = GARTATRO.WS.Helpdesk.GetHelpdeskUserInfo(GARTATRO.User.Current(), (String)uid);
            // Redirect with only a URL ends the response, so an unknown uid never reaches the
            // logon query.
            if (hduserdata == null || hduserdata.Rows.Count == 0)
                HttpContext.Current.Response.Redirect("default.aspx");

            editing = (string)GARTATRO.QueryString.GetString("edit") == "1";

            // Takes logon rows whose value is a ticket id, newest ID first, capped at 100.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("SELECT TOP 100 hdticket.ticketid, logondate AS [date], selector, value FROM tblUserLog, hdticket WHERE tblUserLog.value = hdticket.ticketid AND type = 'hdticketlogon' AND log = @uid ORDER BY ID DESC");
            cmd.Parameters.AddWithValue("@uid", (String)uid);
            System.Data.DataTable dtlogs = GARTATRO.Controllers.DatabaseController.ExecuteSQL(GARTATRO.User.Current(), cmd);
            dtlogs.Columns.Add("subject", typeof(string));
            dtlogs.Columns.Add("tickettypeid", typeof(int));
            dtlogs.Columns.Add("ticketstateid", typeof(int));
            // Each row triggers a separate getTicketData lookup, so up to 100 lookups per load.
            foreach (DataRow dr in dtlogs.Rows)
            {
                GARTATRO.TicketController tc = new GARTATRO.TicketController();
                System.Data.DataRow tdr = tc.getTicketData(dr["ticketid"].ToString());
                dr["subject"] = tdr["subject"];
                dr["tickettypeid"] = tdr["tickettypeid"];
                dr["ticketstateid"] = tdr["ticketstateid"];
            }
            ticketlogons = dtlogs;
        }
        else
        {
            HttpContext.Current.Response.Redirect("default.aspx");
        }
    }

    public System.Data.DataTable hduserdata
    {
        get { return (System.Data.DataTable)HttpContext.Current.Session.Contents["hduserdata"]; }
        set { HttpContext.Current.Session.Contents["hduserdata"] = value; }
    }

    public System.Data.DataTable tickets
    {
        get { return (System.Data.DataTable)HttpContext.Current.Session.Contents["userdetailstickets"]; }
        set { HttpContext.Current.Session.Contents["userdetailstickets"] = value; }
    }
    public bool editing
    {
        // The unboxing cast needs the session entry set, which Page_Init does once a uid is
        // present.
        get { return (bool)HttpContext.Current.Session.Contents["hduserdata-editing"]; }
        set { HttpContext.Current.Session.Contents["hduserdata-editing"] = value; }
    }
}
