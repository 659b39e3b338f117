using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// One report, as the settings choose it: the report, the height of its table and the number of rows it shows (10 when
    /// that is not a number above 0). The page's script reads the rows from ReportJson.aspx. A saved report that no longer
    /// exists counts as no settings.
    /// </summary>
    public static class OneReport
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage, ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report, ref TextBox txtheight, ref TextBox txtTop, ref int top)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            foreach (DataRow row in ReportController.GetReports().Rows) report.Items.Add(new ListItem(row["ReportTitle"].ToString(), row["ReportName"].ToString()));
            widget.SaveOrLoadState(new XElement("state", new XElement("report", widget.Request[report.UniqueID]), new XElement("height", txtheight.Text), new XElement("top", txtTop.Text)));
            var chosen = widget.State == null ? null : report.Items.FindByValue(widget.State.Element("report").Value);
            if (chosen == null)
            {
                widget.State = null;
                return;
            }
            report.SelectedValue = chosen.Value;
            title = chosen.Text;
            height = txtheight.Text = widget.State.Element("height").Value;
            txtTop.Text = widget.State.Element("top").Value;
            if (!int.TryParse(txtTop.Text, out top) || top <= 0) top = 10;
        }
    }
}
