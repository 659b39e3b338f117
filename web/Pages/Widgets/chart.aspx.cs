/*
 * A chart widget control. On load it checks site access and sends users with neither the Reports
 * permission nor agent status to the no-access page. It then passes every chart field and server
 * control by reference to GARTATRO.Widgets.Chart.Load, so that one call can read and assign them
 * all, and finally labels the save button through GARTATRO.Tr.Do.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;

public class Controls_chart : GARTATRO.BaseControl
{
    public string MyCount;
    public string MyUrl;
    public List<string> chartdata;
    public string chartoptions = "";
    public string charttypeselected;
    public DataTable data;
    public string error = "";
    /// <summary>
    /// Starts at 300, but since it is passed by reference to Chart.Load, that call can replace it.
    /// </summary>
    public int height = 300;
    public string legend;
    public string legendposition;
    public bool showdata;
    public bool showlegend;
    public string ticks;
    public string title;

    /// <summary>
    /// Exposes the request's profile typed as DefaultProfile; the cast throws if Context.Profile is
    /// of another type.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// Same pattern for the application instance, cast to the site's global_asax class.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();
        // Either condition grants access: holding the Reports role or being an agent.
        if ((!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Reports) && !GARTATRO.User.Current().IsAgent()))
        {
            // Response.Redirect with one argument ends the response, so Chart.Load below never
            // runs for refused users; spaces in the appended text are already encoded as %20.
            Response.Redirect((GARTATRO.General.PathPrefix() + ("noaccess.aspx?failed=1&permissions=" + (GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.Reports) + "%20or%20Agent%20Permissions"))));
        }
        // Every parameter is ref, so the argument order must match the Chart.Load signature
        // exactly.
        GARTATRO.Widgets.Chart.Load(ref WidgetForm, ref MyCount, ref MyUrl, ref chartdata, ref chartoptions, ref charttypeselected, ref data, ref error, ref height, ref legend, ref legendposition, ref showdata, ref showlegend, ref ticks, ref title, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref report, ref txtheight, ref charttype, ref tabledata, ref txtshowtop);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }

#region Fields

    protected global::System.Web.UI.WebControls.RadioButtonList charttype;
    
    protected global::System.Web.UI.WebControls.DropDownList report;
    
    protected global::System.Web.UI.WebControls.TextBox txtshowtop;
    
    protected global::System.Web.UI.WebControls.TextBox txtheight;
    
    protected global::System.Web.UI.WebControls.CheckBox chkdatatable;
    
    protected global::System.Web.UI.WebControls.CheckBox chkShowlegend;
    
    protected global::System.Web.UI.WebControls.DropDownList drplegendposition;
    
    protected global::System.Web.UI.WebControls.Button save;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    
    protected global::System.Web.UI.WebControls.DataGrid tabledata;

#endregion
}
