/*
 * Checks the current user, lets GARTATRO.Widgets.Unresolved.Load fill the form controls, title and
 * ticket table by reference, labels the save button, then measures each ticket's slatime against
 * 1900-01-01.
 */
using System;
using System.Data;
using GARTATRO;

public partial class Widgets_Unresolved : BaseControl
  {
    public DataTable tickets;
    public string title;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        // The loop below reads tickets.Rows, so Load must leave tickets non-null.
        GARTATRO.Widgets.Unresolved.Load(sender, e, ref WidgetForm, ref initial, ref resolved, ref title, ref tickets, ref slawidgetheight);
        save.Text = Tr.Do("Save Settings");
        TimeSpan ts;
        int m;
        foreach (DataRow r in tickets.Rows)
        {
            ts = ((DateTime)r["slatime"]) - DateTime.Parse("1900-01-01 00:00:00.000");
            // m is -1 for a negative span, which makes Days, Hours and Minutes compare as sizes;
            // for example, minus 15 minutes gives 15, which is under 20.
            m = ts.Ticks<0?-1:1;
            if(ts.Days*m==0 && ts.Hours*m == 0 && ts.Minutes*m < 20)
            {
            }
        }
    }
  }
