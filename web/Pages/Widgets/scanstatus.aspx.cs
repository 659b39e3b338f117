/*
 * Backs a scan status widget: on page load it checks the current user against the editIT
 * permission, then passes its public fields by reference to GARTATRO.Widgets.ScanStatus.Load so
 * that call can set them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Widgets_scanstatus : GARTATRO.BaseControl {
    public bool AssetRecommedation;
    public long Barsize;
    public DataTable DsScanqueue;
    public long Free;
    public bool Serverdown;
    public long Totalsize;
    public long Used;
    public bool ShowSizeWarning;
    /// <summary>
    /// Keeps "diskblue" unless the Load call assigns another value through its ref parameter.
    /// </summary>
    public string Barcolor = "diskblue";

    /// <summary>Page_Load method.</summary>
    protected void Page_Load(object sender, EventArgs e) {
        // Runs before Load, so the role check comes ahead of any scan data being fetched.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.editIT);
        GARTATRO.Widgets.ScanStatus.Load(sender, e, ref Serverdown, ref Totalsize, ref Used, ref Free, ref Barsize, ref Barcolor, ref DsScanqueue, ref AssetRecommedation, ref ShowSizeWarning);
    }
}
