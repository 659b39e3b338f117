/*
 * Widget control code-behind: on each load it first calls the current user's CheckAgentRedirect,
 * then passes its form, title, options, ticket table, height and report fields by reference to
 * GARTATRO.Widgets.FollowUp.Load, which may overwrite any of them, and finally sets the save
 * button's label.
 */
[assembly: global::System.Reflection.AssemblyVersionAttribute("0.0.0.0")]
namespace ASP {
    using System;
    using System.Reflection;
    using System.Security;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Implementing IReadOnlySessionState lets ASP.NET give this control session access without
    /// taking an exclusive session lock.
    /// </summary>
    public class Widgets_FollowUp : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
        
        protected global::System.Web.UI.WebControls.Button save;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;

        public string title = "Follow ups";

        public global::System.Data.DataTable tickets;

        public string options;

        public int height;

        /// <summary>
        /// Starts at 1 and keeps that value unless the delegated Load call assigns it.
        /// </summary>
        public int report = 1;

        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, global::System.EventArgs e) {

            // Called before any widget data is loaded, so this check comes first on every request.
            GARTATRO.User.Current().CheckAgentRedirect();

            // Passing by ref lets the shared loader fill this control's public fields directly;
            // the title and report defaults survive only if it leaves them unchanged.
            GARTATRO.Widgets.FollowUp.Load(sender, e, ref this.WidgetForm, ref this.title, ref this.options, ref this.tickets, ref this.height, ref this.report);

            // The label comes from GARTATRO.Tr.Do rather than a fixed literal and is reset on
            // every load.
            this.save.Text = GARTATRO.Tr.Do("Save Settings");
        }
    }
}
