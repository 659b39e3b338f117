using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// A chart of the report that the settings choose: its first rows (txtshowtop, 10 when that is not a number above 0), a name
    /// and a number each, as a pie, donut, bar or line chart, written for the dashboard's jqPlot. chartdata holds the series,
    /// ticks the names along the axis of a bar or line chart, legend the legend's options, chartoptions all of them; with
    /// the data option the rows are shown in a table under the chart.
    /// </summary>
    public static class Chart
    {
        public static void Load(ref HtmlForm WidgetForm, ref string MyCount, ref string MyUrl, ref List<string> chartdata, ref string chartoptions, ref string charttypeselected, ref DataTable data, ref string error, ref int height, ref string legend, ref string legendposition, ref bool showdata, ref bool showlegend, ref string ticks, ref string title, ref CheckBox chkdatatable, ref CheckBox chkShowlegend, ref DropDownList drplegendposition, ref DropDownList report, ref TextBox txtheight, ref RadioButtonList charttype, ref DataGrid tabledata, ref TextBox txtshowtop)
        {
            var widget = (BaseControl)HttpContext.Current.Handler;
            WidgetForm.Action = widget.FormAction;
            foreach (DataRow row in ReportController.GetReports().Rows) report.Items.Add(new ListItem(row["ReportTitle"].ToString(), row["ReportName"].ToString()));
            widget.SaveOrLoadState(new XElement("state", new XElement("report", widget.Request[report.UniqueID]), new XElement("charttype", charttype.SelectedValue),
                    new XElement("top", txtshowtop.Text), new XElement("height", txtheight.Text), new XElement("showdata", chkdatatable.Checked),
                    new XElement("showlegend", chkShowlegend.Checked), new XElement("legendposition", drplegendposition.SelectedValue)));
            var chosen = widget.State == null ? null : ReportController.GetReport(widget.State.Element("report").Value);
            if (chosen == null)
            {
                error = Tr.Do("Choose a report in the settings.");
                return;
            }
            var state = widget.State;
            report.SelectedValue = chosen["ReportName"].ToString();
            charttype.SelectedValue = charttypeselected = state.Element("charttype").Value;
            drplegendposition.SelectedValue = legendposition = state.Element("legendposition").Value;
            chkdatatable.Checked = showdata = (bool)state.Element("showdata");
            chkShowlegend.Checked = showlegend = (bool)state.Element("showlegend");
            int number;
            txtshowtop.Text = MyCount = int.TryParse(state.Element("top").Value, out number) && number > 0 ? number.ToString() : "10";
            txtheight.Text = state.Element("height").Value;
            if (int.TryParse(txtheight.Text, out number) && number > 0) height = number;
            title = chosen["ReportTitle"].ToString();
            MyUrl = General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(chosen["ReportName"].ToString());

            try
            {
                data = ReportController.RunReport(chosen, new NameValueCollection());
            }
            catch (DbException ex)
            {
                error = ex.Message;
                return;
            }
            while (data.Rows.Count > int.Parse(MyCount)) data.Rows.RemoveAt(data.Rows.Count - 1);
            decimal value;
            if (data.Columns.Count < 2 || data.Rows.Cast<DataRow>().Any(row => !decimal.TryParse(row[1].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out value)))
            {
                error = Tr.Do("A chart needs a report of two columns: a name and a number.");
                return;
            }
            var names = data.Rows.Cast<DataRow>().Select(row => "'" + HttpUtility.JavaScriptStringEncode(row[0].ToString()) + "'").ToList();
            var values = data.Rows.Cast<DataRow>().Select(row => decimal.Parse(row[1].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)).ToList();
            ticks = "[" + string.Join(", ", names) + "]";
            legend = "{ show: " + showlegend.ToString().ToLowerInvariant() + ", location: '" + HttpUtility.JavaScriptStringEncode(legendposition) + "' }";
            bool round = charttypeselected == "pie" || charttypeselected == "donut";
            chartdata = new List<string> { "[" + string.Join(", ", round ? names.Select((name, i) => "[" + name + ", " + values[i] + "]") : values) + "]" };
            string renderer = charttypeselected == "pie" ? "$.jqplot.PieRenderer" : charttypeselected == "donut" ? "$.jqplot.DonutRenderer" : charttypeselected == "bar" ? "$.jqplot.BarRenderer" : "$.jqplot.LineRenderer";
            chartoptions = "{ seriesDefaults: { renderer: " + renderer + ", rendererOptions: { showDataLabels: true, varyBarColor: true } }, legend: " + legend
                + (round ? "" : ", axes: { xaxis: { renderer: $.jqplot.CategoryAxisRenderer, ticks: " + ticks + " } }") + " }";
            tabledata.DataSource = data;
            tabledata.DataBind();
            tabledata.Visible = showdata;
        }
    }
}
