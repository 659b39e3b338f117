public partial class Scanning_ScanningMethods_IpRangeSchedule {
    
    /// <summary>
    ///frmEditIpRangeSchedule control.
    ///</summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm frmEditIpRangeSchedule;
}
