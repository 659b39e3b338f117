/*
 * Builds a per-request copy of the current user's helpdesk cache for the tasks widget, with each
 * event reminder's due text translated. Page_Load first runs the agent redirect check on the
 * current user. Then, only for users holding the EditOwnHelpdeskEvents permission, it clones the
 * cache and rewrites every reminder's DueString in the clone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;

public partial class Widgets_Tasks : GARTATRO.BaseControl {
	protected System.Web.Profile.DefaultProfile Profile {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
	protected ASP.global_asax ApplicationInstance {
		get { return (ASP.global_asax)this.Context.ApplicationInstance; }
	}
    /// <summary>
    /// Stays null for users without the EditOwnHelpdeskEvents permission, because Page_Load assigns
    /// it only inside that check.
    /// </summary>
    public JsHelpdeskCache hdcache;
    
	protected void Page_Load(object sender, EventArgs e) {
		GARTATRO.User.Current().CheckAgentRedirect();
		
		if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditOwnHelpdeskEvents)) {
			hdcache = GARTATRO.User.Current().Cache.Clone();
            // The count check and the indexed reads and writes all run under the clone's reminder
            // lock.
            lock (hdcache.EventReminder_lock) {
                for (int i = 0; i < hdcache.EventReminders.Count; i++) {
                    hdcache.EventReminders[i].DueString = HelpdeskActions.TranslateEventInfo(hdcache.EventReminders[i].DueString);
                }
            }
		}
	}
}
