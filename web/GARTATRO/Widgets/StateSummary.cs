using System;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>The helpdesk tickets per state (all tickets, or the agent's own), without the states that the settings leave out.</summary>
    public static class StateSummary
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable result, ref string title, ref DropDownList report, ref DataTable states, ref HiddenField excludestates, ref DataTable allstates, ref string statesstr)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            report.Items.Add(new ListItem(Tr.Do("All tickets"), "1"));
            report.Items.Add(new ListItem(Tr.Do("My tickets"), "2"));
            widget.SaveOrLoadState(new XElement("state", new XElement("report", widget.Request[report.UniqueID] == "2" ? "2" : "1"), new XElement("excludestates", widget.Request[excludestates.UniqueID])));
            if (widget.State != null) report.SelectedValue = widget.State.Element("report").Value;
            statesstr = widget.State != null ? widget.State.Element("excludestates").Value : "";
            excludestates.Value = statesstr;

            bool mine = report.SelectedValue == "2";
            result = DB.ExecuteDataset("SELECT htblticketstates.ticketstateid, htblticketstates.statename, COUNT(htblticket.ticketid) AS total FROM htblticketstates"
                + " LEFT JOIN htblticket ON htblticket.ticketstateid = htblticketstates.ticketstateid AND htblticket.spam = 0" + (mine ? " AND htblticket.agentid = @p1" : "")
                + " GROUP BY htblticketstates.ticketstateid, htblticketstates.statename ORDER BY htblticketstates.statename",
                DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID));
            allstates = result.DefaultView.ToTable(false, "ticketstateid", "statename");
            var excluded = statesstr.Split(',');
            foreach (DataRow row in result.Select().Where(row => excluded.Contains(row["ticketstateid"].ToString()))) row.Delete();
            result.AcceptChanges();
            states = result.DefaultView.ToTable(false, "ticketstateid", "statename");
            title = Tr.Do("Tickets per state");
        }
    }
}
