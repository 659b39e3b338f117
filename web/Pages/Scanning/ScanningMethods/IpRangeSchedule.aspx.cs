/*
 * Checks the current user's role for the scanning permission on each page load, then has the
 * shared scanning helpers fill the option, site and schedule tables.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Data;
using GARTATRO;

public partial class Scanning_ScanningMethods_IpRangeSchedule : GARTATRO.NoViewStatePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ScanningScanning);
        // Passed by ref, so the helper may replace the table instances created by the field
        // initializers.
        GARTATRO.CF.ScanningServerActions.LoadOptions(sender, e, ref OptionInformations, ref SiteInformation);
        GARTATRO.CF.ScanningServerActions.LoadSchedule(sender, e, ref SchedInformation);
	}

    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile) (Context.Profile)); }
    }


    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax) (Context.ApplicationInstance)); }
    }


    /// <summary>
    /// Starts as an empty table, so it is never null before Page_Load runs.
    /// </summary>
    public System.Data.DataTable OptionInformations = new System.Data.DataTable();
	public System.Data.DataTable SiteInformation = new System.Data.DataTable();
}
