/*
 * Code-behind for the all-reports widget. On load it checks the reports permission, passes the
 * form, height, reports table and empty flag by reference to GARTATRO.Widgets.AllReports.Load,
 * which may assign or replace them, and then labels the save button with a translated caption.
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
using System.Data.SqlClient;

public class Widgets_AllReports : BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    /// <summary>
    /// These defaults hold if the loader leaves them unchanged: an empty table, a height of 150 and
    /// empty set to true.
    /// </summary>
    public DataTable reports = new DataTable();
    public int height = 150;
    public bool empty = true;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.GoToReports);
        GARTATRO.Widgets.AllReports.Load(sender, e, ref WidgetForm, ref height, ref reports, ref empty);
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
}
