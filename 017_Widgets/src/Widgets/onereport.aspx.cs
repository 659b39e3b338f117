public partial class Controls_onereport : System.Web.UI.Page
{
}
