/*
 * After the website-access check, turns off the role-change notice in both the tsysconfig table
 * and the application-wide showrolechange flag, so the stored setting and the in-memory flag
 * agree.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using GARTATRO;

public class WebrolesChanges : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckUserWebsiteAccess();
		DB.ExecuteNonQuery("UPDATE tsysconfig SET showrolechanges = 0", new IDbDataParameter[0]);
		Application["showrolechange"] = false;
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
