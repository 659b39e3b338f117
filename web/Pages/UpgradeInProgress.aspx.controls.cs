    /*
     * Declares the UpgradeInProgress page class, holding typed accessors for the current profile
     * and application instance and a field for its server form. The class is partial, and it
     * requests read-only session state through the two session interfaces it implements.
     */
    #line 1 "X:\UpgradeInProgress.aspx"
    using Ralvorix;
    
    #line default
    #line hidden
    
    #line 3 "X:\UpgradeInProgress.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 4 "X:\UpgradeInProgress.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 5 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 6 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 7 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 9 "X:\UpgradeInProgress.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    #line 10 "X:\UpgradeInProgress.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 13 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 14 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 15 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.Adapters;
    
    #line default
    #line hidden
    
    #line 18 "X:\UpgradeInProgress.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 19 "X:\UpgradeInProgress.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 20 "X:\UpgradeInProgress.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    /// <summary>
    ///No view state page.
    /// </summary>
    public partial class UpgradeInProgress : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState {

        /// <summary>
        /// Explicit cast of Context.Profile: it throws InvalidCastException for any other profile
        /// type and returns null when the context has no profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Casts the context's application object to ASP.global_asax, which throws
        /// InvalidCastException for a different application class.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
        
        #line 12 "X:\UpgradeInProgress.aspx"
        /// <summary>
        /// Reference to the page's server-side form element. It stays null until something assigns
        /// it, so code that runs earlier must not use it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        #line default
        #line hidden
    }
