/*
 * Page_Load checks that the user has the PartialAdmin role. It then passes the form, the report,
 * height and top inputs, and each public field by reference to OneReport.Load, so that call can
 * assign them. The only other work here is setting the save button's caption, translated through
 * Tr.Do.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;



public partial class Controls_onereport : GARTATRO.BaseControl
{
    public int count;
    public DataTable dschanges;
    /// <summary>
    /// Starts as an empty string rather than null, since it is passed by reference.
    /// </summary>
    public string errormessage = "";
    public bool hasassetid;
    public bool hasthestate;
    public string height;
    public DataTable result;
    public string title;
    public int top;
    protected DropDownList report;
    protected TextBox txtheight;
    protected TextBox txtTop;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.PartialAdmin);
        GARTATRO.Widgets.OneReport.Load(sender, e,ref this.WidgetForm,ref count,ref dschanges,ref errormessage,ref hasassetid,ref hasthestate,ref height,ref result,ref title,ref report,ref txtheight,ref txtTop, ref top);
        save.Text = Tr.Do("Save Settings");
}
}
