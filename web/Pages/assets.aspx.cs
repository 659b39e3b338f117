/*
 * Backs the asset browsing page: the current user is first checked against the asset browsing
 * permission, then one call fills the type, state and scan-server tables, the two flags and the
 * licensed-asset count by reference for the page to read.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;

public partial class Assets : GARTATRO.NoViewStatePage
{
    public DataTable CustomTypesTable = new DataTable();
    public DataTable states = new DataTable();
    public DataTable assettypes = new DataTable();
    public DataTable scanservers = new DataTable();

    public bool showMassEditInfo = false;
    public bool multipleScanservers = false;
    public int licensedAssets = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AssetBrowsing);
        GARTATRO.WS.Assets.Load(ref CustomTypesTable, ref states, ref showMassEditInfo, ref multipleScanservers, ref assettypes, ref scanservers, ref licensedAssets);
    }
}
