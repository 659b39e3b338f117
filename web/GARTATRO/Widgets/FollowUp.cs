using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>The tickets with a follow-up date, the agent's own (report 1) or all (report 2), the nearest date first.</summary>
    public static class FollowUp
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref string options, ref DataTable tickets, ref int height, ref int report)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            height = 150;
            int saved;
            widget.SaveOrLoadState(new XElement("state", new XElement("report", widget.Request["report"] == "2" ? 2 : 1),
                new XElement("height", int.TryParse(widget.Request["height"], out saved) ? saved : height)));
            if (widget.State != null)
            {
                report = (int)widget.State.Element("report");
                height = (int)widget.State.Element("height");
            }

            options = "<option value=\"1\"" + (report == 1 ? " selected=\"selected\"" : "") + ">" + Tr.Do("My follow ups", Tr.TranslationEncoding.Html) + "</option>"
                + "<option value=\"2\"" + (report == 2 ? " selected=\"selected\"" : "") + ">" + Tr.Do("All follow ups", Tr.TranslationEncoding.Html) + "</option>";
            tickets = DB.ExecuteDataset("SELECT ticketid, subject, followup FROM htblticket WHERE spam = 0 AND followup IS NOT NULL" + (report == 1 ? " AND agentid = @p1" : "") + " ORDER BY followup",
                DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID));
            title = Tr.Do(title);
        }
    }
}
