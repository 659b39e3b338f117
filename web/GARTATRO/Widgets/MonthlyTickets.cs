/*
 * Builds a table counting non-spam tickets per month of one year, grouped by priority, ticket type
 * or source. Load reads the posted type and year through the widget's state, keeps the year only
 * if it lies between minyear and the current year, and fills both drop-downs. It then queries with
 * a join chosen by the type, and returns one row per distinct element plus the title and label
 * through ref parameters.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    /// <summary>The tickets of each month of the chosen year, per priority, type or source, as the widget's settings say.</summary>
    public static class MonthlyTickets
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable data, ref int minyear, ref int year, ref string title, ref DropDownList monthwidgettype, ref DropDownList monthwidgetyear, ref string elementtype)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            widget.SaveOrLoadState(new XElement("state", new XElement("type", widget.Request[monthwidgettype.UniqueID]), new XElement("year", widget.Request[monthwidgetyear.UniqueID])));

            int savedYear;
            // An unparsable saved year, or one outside minyear to the current year, leaves the
            // passed-in year unchanged.
            if (widget.State != null && int.TryParse(widget.State.Element("year").Value, out savedYear) && savedYear >= minyear && savedYear <= DateTime.Now.Year) year = savedYear;
            // Years are listed newest first; the list must be filled before SelectedValue is set.
            for (int y = DateTime.Now.Year; y >= minyear; y--) monthwidgetyear.Items.Add(y.ToString());
            monthwidgetyear.SelectedValue = year.ToString();
            // The saved type is applied only when the list already holds that value.
            if (widget.State != null && monthwidgettype.Items.FindByValue(widget.State.Element("type").Value) != null) monthwidgettype.SelectedValue = widget.State.Element("type").Value;

            string column, join;
            // Only fixed strings reach the SQL text: "3" groups by type, "4" by source, anything
            // else by priority.
            switch (monthwidgettype.SelectedValue)
            {
                case "3": column = "htbltickettypes.typename"; join = "htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid"; break;
                case "4": column = "htblsource.name"; join = "htblsource ON htblsource.sourceid = htblticket.sourceid"; break;
                default: column = "htblpriorities.name"; join = "htblpriorities ON htblpriorities.priority = htblticket.priority"; break;
            }
            // Half-open range: for 2023, dates from 1 Jan 2023 up to but not including 1 Jan 2024.
            var tickets = DB.ExecuteDataset("SELECT htblticket.date, " + column + " AS element FROM htblticket INNER JOIN " + join
                + " WHERE htblticket.spam = 0 AND htblticket.date >= @p1 AND htblticket.date < @p2 ORDER BY " + column,
                DB.NewDBParameter("@p1", new DateTime(year, 1, 1)), DB.NewDBParameter("@p2", new DateTime(year + 1, 1, 1)));

            data = new DataTable();
            data.PrimaryKey = new[] { data.Columns.Add("name") };
            // Month columns default to 0, so a row added with only its name starts with every
            // count at zero.
            for (int month = 1; month <= 12; month++) data.Columns.Add(month.ToString(), typeof(int)).DefaultValue = 0;
            foreach (DataRow ticket in tickets.Rows)
            {
                // Rows appear in the query's element order. Example: a ticket dated 15 March with
                // priority High adds one to column "3" of row High.
                DataRow row = data.Rows.Find(ticket["element"]) ?? data.Rows.Add(ticket["element"]);
                string month = ((DateTime)ticket["date"]).Month.ToString();
                row[month] = (int)row[month] + 1;
            }
            title = Tr.Do("Tickets per month") + " " + year;
            elementtype = monthwidgettype.SelectedItem.Text;
        }
    }
}
