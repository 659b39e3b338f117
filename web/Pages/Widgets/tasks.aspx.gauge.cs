/*
 * Prepares the gauge widget on prerender. It first saves or restores the selected gauges in widget
 * state and writes them back to the hidden field. It then counts open non-spam tickets in a single
 * query and turns two ratios into half-circle angles, stored in public fields.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using GARTATRO;
using System.Web.UI.HtmlControls;

public partial class Widgets_Tasks
{
    protected HtmlForm WidgetForm;
    protected HiddenField hfShowGauges;
    protected HiddenField widgetId;
    protected Button save;

    public System.Collections.Generic.IEnumerable<string> allGauges = new[] { "unassigned-tickets", "sla-violated" };
    public int unassigned, assigned, intime, overtime, angle, angleChartTwo;

    /// <summary>
    /// The gauge page (the tasks page has no hfShowGauges): the chosen gauges ("widget&lt;id&gt;|names", or showAll until the
    /// settings are saved) and the open tickets, unassigned and assigned, and in time and over time by their deadlines.
    /// </summary>
    protected void Page_PreRender(object sender, System.EventArgs e)
    {
        if (hfShowGauges == null) return;
        WidgetForm.Action = FormAction;
        save.Text = Tr.Do("Save Settings");
        if (IsSaveState())
        {
            State = new System.Xml.Linq.XElement("state", new System.Xml.Linq.XElement("gauges", hfShowGauges.Value));
            SaveState();
        }
        else
        {
            LoadState();
        }
        // This must run after the save or load, since it reads State. It replaces the raw gauge
        // list with the prefixed form, so the value saved above holds only the names.
        hfShowGauges.Value = State == null ? "showAll" : "widget" + TabControlID + "|" + State.Element("gauges").Value;

        // SUM over zero rows yields NULL, so ISNULL turns an empty ticket set into zeros. A NULL
        // deadline compares false and counts as in time. Missing either deadline makes a ticket
        // overtime.
        var counts = DB.ExecuteDataset("SELECT ISNULL(SUM(CASE WHEN htblticket.agentid IS NULL THEN 1 ELSE 0 END), 0) AS unassigned, ISNULL(SUM(CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE 1 END), 0) AS assigned,"
            + " ISNULL(SUM(CASE WHEN htblticket.initialdue < GETDATE() OR htblticket.resolutiondue < GETDATE() THEN 0 ELSE 1 END), 0) AS intime,"
            + " ISNULL(SUM(CASE WHEN htblticket.initialdue < GETDATE() OR htblticket.resolutiondue < GETDATE() THEN 1 ELSE 0 END), 0) AS overtime"
            + " FROM htblticket INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid WHERE htblticket.spam = 0 AND htblticketstates.closed = 0").Rows[0];
        unassigned = System.Convert.ToInt32(counts["unassigned"]);
        assigned = System.Convert.ToInt32(counts["assigned"]);
        intime = System.Convert.ToInt32(counts["intime"]);
        overtime = System.Convert.ToInt32(counts["overtime"]);
        // Integer math maps the unassigned share onto 0–180: 3 unassigned and 9 assigned give
        // 180*3/12 = 45. The zero check avoids dividing by zero.
        angle = unassigned + assigned == 0 ? 0 : 180 * unassigned / (unassigned + assigned);
        angleChartTwo = intime + overtime == 0 ? 0 : 180 * overtime / (intime + overtime);
    }
}
