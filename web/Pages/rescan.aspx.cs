/*
 * Checks the user's Windows-rights permission, then hands the page load to the rescan handler with
 * the same sender and arguments.
 */
using System;
using System.Web;
using System.Web.Profile;
using GARTATRO;

public partial class Rescan : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WindowsRights);
		GARTATRO.WS.Rescan.Load(sender, e);
	}
}
