/*
 * Handles a report page request: Page_Load checks the current user's permissions, then passes
 * everything to a shared report loader that fills the page's public fields by reference.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using GARTATRO;

public partial class reporttest : GARTATRO.NoViewStatePage
{

    /// <summary>
    /// These fields stay at their defaults until Report_Load assigns them through the ref arguments
    /// in Page_Load.
    /// </summary>
    public string url;
    public string title;
    public string reportname;
    public string dbparams;
    public bool isreadonly;
    public DataTable dschanges;
    public int licensedAssets;

    /// <summary>
    /// Hides the base Profile with a cast to DefaultProfile, which throws if the context holds
    /// another profile type.
    /// </summary>
    new protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    new protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewReports);

        // Requests whose det value matches this string exactly, case included, also need
        // EditLicense.
        if (System.Web.HttpContext.Current.Request["det"] == "web50scannedlicensekeys")
        {
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicense);
        }

        // Runs only after the role checks above.
        GARTATRO.WS.Reportaspx.Report_Load(sender, e, ref url, ref title, ref reportname, ref dbparams, ref isreadonly, ref dschanges, ref licensedAssets);
    }

}
