/*
 * Holds a factory of nineteen static methods that take no arguments. Each builds one new widget
 * page instance and returns it typed as object. Because they share that shape, any of them fits a
 * single delegate type. Creating an instance runs the page's constructor; for the asset overview
 * and helpdesk news pages, that sets the virtual path and, on first use, fills the static string
 * resource and file dependencies.
 */
namespace __ASP {
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Security;
    using System.Security.Permissions;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using global::GARTATRO;

internal class FastObjectFactory_app_web_4dfb05ny {
        
        /// <summary>
        /// The constructor is private and the class has only static members, so it cannot be
        /// instantiated from outside.
        /// </summary>
        private FastObjectFactory_app_web_4dfb05ny() {
        }
        
        private static object Create_ASP_widgets_domainoverview_aspx() {
            return new ASP.widgets_domainoverview_aspx();
        }
        
        private static object Create_ASP_widgets_statesummary_aspx() {
            return new ASP.widgets_statesummary_aspx();
        }
        
        /// <summary>
        /// Each call constructs a new instance with new and caches none, so two calls never return
        /// the same object.
        /// </summary>
        private static object Create_ASP_widgets_helpdesknews_aspx() {
            return new ASP.widgets_helpdesknews_aspx();
        }
        
        private static object Create_ASP_widgets_chassisoverview_aspx() {
            return new ASP.widgets_chassisoverview_aspx();
        }
        
        private static object Create_ASP_widgets_monthlytickets_aspx() {
            return new ASP.widgets_monthlytickets_aspx();
        }
        
        private static object Create_ASP_widgets_ralvorixnews_aspx() {
            return new ASP.widgets_ralvorixnews_aspx();
        }
        
        private static object Create_ASP_widgets_osoverview_aspx() {
            return new ASP.widgets_osoverview_aspx();
        }
        
        private static object Create_ASP_widgets_newticket_aspx() {
            return new ASP.widgets_newticket_aspx();
        }
        
        /// <summary>
        /// This page's constructor sets ScriptTimeout on every creation, not only the first.
        /// </summary>
        private static object Create_ASP_widgets_assetoverview_aspx() {
            return new ASP.widgets_assetoverview_aspx();
        }
        
        private static object Create_ASP_widgets_compouoverview_aspx() {
            return new ASP.widgets_compouoverview_aspx();
        }
        
        private static object Create_ASP_widgets_iframe_aspx() {
            return new ASP.widgets_iframe_aspx();
        }
        
        private static object Create_ASP_widgets_rss_aspx() {
            return new ASP.widgets_rss_aspx();
        }
        
        private static object Create_ASP_widgets_chart_aspx() {
            return new ASP.widgets_chart_aspx();
        }
        
        private static object Create_ASP_widgets_activeagents_aspx() {
            return new ASP.widgets_activeagents_aspx();
        }
        
        private static object Create_ASP_widgets_onereport_aspx() {
            return new ASP.widgets_onereport_aspx();
        }
        
        /// <summary>
        /// Builds the ASP.widgets_allreports_aspx class, which is a different class from the
        /// Widgets_AllReports code-behind even though both are named for the same widget.
        /// </summary>
        private static object Create_ASP_widgets_allreports_aspx() {
            return new ASP.widgets_allreports_aspx();
        }
        
        private static object Create_ASP_widgets_rss_search_aspx() {
            return new ASP.widgets_rss_search_aspx();
        }
        
        private static object Create_ASP_widgets_gauge_aspx() {
            return new ASP.widgets_gauge_aspx();
        }
        
        private static object Create_ASP_widgets_userdepartments_aspx() {
            return new ASP.widgets_userdepartments_aspx();
        }
    }
}
