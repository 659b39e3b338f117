using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// The unresolved tickets (not in a closed state) with a deadline that the settings choose: the initial answer, the resolution
    /// or both. slatime is the time left to the nearest one, as SQL Server gives a difference of dates: 1900-01-01 plus the time.
    /// </summary>
    public static class Unresolved
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref HtmlInputCheckBox initial, ref HtmlInputCheckBox resolved, ref string title, ref DataTable tickets, ref HtmlInputText slawidgetheight)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            int height;
            widget.SaveOrLoadState(new XElement("state", new XElement("initial", initial.Checked), new XElement("resolved", resolved.Checked),
                    new XElement("height", int.TryParse(slawidgetheight.Value, out height) ? height : 150)));
            initial.Checked = widget.State == null || (bool)widget.State.Element("initial");
            resolved.Checked = widget.State == null || (bool)widget.State.Element("resolved");
            slawidgetheight.Value = widget.State == null ? "150" : widget.State.Element("height").Value;

            tickets = DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.subject, htblticket.initialdue, htblticket.resolutiondue FROM htblticket"
                + " INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid WHERE htblticket.spam = 0 AND htblticketstates.closed = 0");
            tickets.Columns.Add("slatime", typeof(DateTime));
            foreach (DataRow row in tickets.Rows)
            {
                var dues = new List<DateTime>();
                if (initial.Checked && row["initialdue"] != DBNull.Value) dues.Add((DateTime)row["initialdue"]);
                if (resolved.Checked && row["resolutiondue"] != DBNull.Value) dues.Add((DateTime)row["resolutiondue"]);
                if (dues.Count == 0) row.Delete();
                else row["slatime"] = new DateTime(1900, 1, 1) + (dues.Min() - DateTime.Now);
            }
            tickets.AcceptChanges();
            tickets.DefaultView.Sort = "slatime";
            tickets = tickets.DefaultView.ToTable();
            title = Tr.Do("Unresolved tickets");
        }
    }
}
