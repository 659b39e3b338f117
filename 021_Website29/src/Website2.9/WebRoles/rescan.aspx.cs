using System;
using System.Web;
using System.Web.Profile;
using GARTATRO;

public class Rescan : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckRoleRedirect(Enums.Permission.WindowsRights);
		GARTATRO.WS.Rescan.Load(sender, e);
	}
	
	protected new DefaultProfile Profile
	{
		get { return (DefaultProfile)HttpContext.Current.Profile; }
	}
	
	protected new ASP.global_asax ApplicationInstance
	{
		get { return (ASP.global_asax)HttpContext.Current.ApplicationInstance; }
	}
}
