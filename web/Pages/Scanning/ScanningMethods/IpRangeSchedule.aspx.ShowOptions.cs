using Ralvorix;
using System.Web.UI.HtmlControls;

public partial class Scanning_ScanningMethods_IpRangeSchedule
{
}
