/*
 * Loads the Lastseen value of the asset named by the request's AssetID into a table, after the
 * user-access and node-permission checks run.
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
using GARTATRO.Enums;

public partial class uptime : NoViewStatePage
{
    public int minutesPerPixel = 2;
    public int minutesPerPixelMonth = 2;
    public int heightCalendarrows = 23;
    public int heightCalendarrowsMonth = 23;
    /// <summary>
    /// Starts as an empty table so it is never null before Page_Load replaces it.
    /// </summary>
    public DataTable DsAsset = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(Permission.nodes);

        // AssetID is sent as a query parameter, not spliced into the SQL text.
        DsAsset = DB.ExecuteDataset("SELECT Lastseen FROM tblAssets WHERE AssetID = @p1", true,
            DB.NewDBParameter("@p1", Request["AssetID"]));
    }
}
