public class Widgets_scanstatus : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    public bool AssetRecommedation;
    public long Barsize;
    public System.Data.DataTable DsScanqueue;
    public long Free;
    public bool Serverdown;
    public long Totalsize;
    public long Used;
    public bool ShowSizeWarning;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Administrator);
        GARTATRO.Widgets.ScanStatus.Load(sender, e, ref Serverdown, ref Totalsize, ref Used, ref Free, ref Barsize, ref Barcolor, ref DsScanqueue, ref AssetRecommedation, ref ShowSizeWarning);
    }
    public string Barcolor = "diskblue";
}
