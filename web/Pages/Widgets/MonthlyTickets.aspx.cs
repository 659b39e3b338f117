/*
 * Code-behind for the monthly tickets widget. After the agent check, it sets the button text and
 * adds three translated grouping options valued 2, 3 and 4. It then passes the form, the controls
 * and its public fields by reference to GARTATRO.Widgets.MonthlyTickets.Load, which may replace
 * any of them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using GARTATRO;

public class Widgets_MonthlyTickets : GARTATRO.BaseControl
{
    protected DropDownList monthwidgettype;
    protected DropDownList monthwidgetyear;
    protected Button save;
    protected HtmlForm WidgetForm;

    public DataTable data = new DataTable();
    /// <summary>
    /// The defaults are 2014 and the current year. Load receives both by ref and can change them.
    /// </summary>
    public int minyear = 2014;
    public int year = DateTime.Now.Year;
    public string title = "";
    public String elementtype = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        save.Text = Tr.Do("Save Settings");
        monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Priority"), "2"));
        monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Type"), "3"));
        monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Source"), "4"));

        GARTATRO.Widgets.MonthlyTickets.Load(sender, e, ref WidgetForm, ref data, ref minyear, ref year, ref title, ref monthwidgettype, ref monthwidgetyear, ref elementtype);
    }
}
