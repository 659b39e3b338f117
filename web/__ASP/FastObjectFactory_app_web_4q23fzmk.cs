/*
 * Groups private static creator methods, one per widget page type. Each creator takes no
 * arguments, builds a new instance of its page class and returns it typed as object. No state is
 * shared between them, and they can be called in any order. The class is internal, so it is
 * visible only inside its own assembly.
 */
namespace __ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Security.Principal;
    
    
    internal class FastObjectFactory_app_web_4q23fzmk {
        
        /// <summary>
        /// The private constructor blocks any instance of the factory from being made outside the
        /// class, so its members are reached only as statics.
        /// </summary>
        private FastObjectFactory_app_web_4q23fzmk() {
        }
        
        /// <summary>
        /// Returning object gives every creator the same parameterless signature, so a caller must
        /// cast the result back to the page type to use its members.
        /// </summary>
        private static object Create_ASP_widgets_chassisoverview_aspx() {
            return new ASP.widgets_chassisoverview_aspx();
        }
        
        private static object Create_ASP_widgets_monthlytickets_aspx() {
            return new ASP.widgets_monthlytickets_aspx();
        }
        
        private static object Create_ASP_widgets_publisheroverview_aspx() {
            return new ASP.widgets_publisheroverview_aspx();
        }
        
        private static object Create_ASP_widgets_unresolved_aspx() {
            return new ASP.widgets_unresolved_aspx();
        }
        
        private static object Create_ASP_widgets_tasks_aspx() {
            return new ASP.widgets_tasks_aspx();
        }
        
        private static object Create_ASP_widgets_ralvorixnews_aspx() {
            return new ASP.widgets_ralvorixnews_aspx();
        }
        
        private static object Create_ASP_widgets_bookmarks_aspx() {
            return new ASP.widgets_bookmarks_aspx();
        }
        
        private static object Create_ASP_widgets_dashboard_aspx() {
            return new ASP.widgets_dashboard_aspx();
        }
        
        private static object Create_ASP_widgets_lastassets_aspx() {
            return new ASP.widgets_lastassets_aspx();
        }
        
        private static object Create_ASP_widgets_groupoverview_aspx() {
            return new ASP.widgets_groupoverview_aspx();
        }
        
        private static object Create_ASP_widgets_compmodel_aspx() {
            return new ASP.widgets_compmodel_aspx();
        }
        
        private static object Create_ASP_widgets_allreports_aspx() {
            return new ASP.widgets_allreports_aspx();
        }
        
        private static object Create_ASP_widgets_assetoverview_aspx() {
            return new ASP.widgets_assetoverview_aspx();
        }
    }
}
