    /*
     * Base class for the shortcut-info page. It holds no state of its own, and its Page_Load
     * passes the same sender and event arguments to GARTATRO.WS.GlobalActions.Load. Profile and
     * ApplicationInstance give typed access to the current context's objects, and the two session
     * interfaces request read-only session state.
     */
    #line 1 "X:\WebSite\globalactions.aspx"
    using Ralvorix;
    
    #line default
    #line hidden
    
    #line 4 "X:\WebSite\globalactions.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 6 "X:\WebSite\globalactions.aspx"
    
    #line default
    #line hidden
    
    #line 7 "X:\WebSite\globalactions.aspx"
    
    #line default
    #line hidden
    
    #line 9 "X:\WebSite\globalactions.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 10 "X:\WebSite\globalactions.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    #line 11 "X:\WebSite\globalactions.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 14 "X:\WebSite\globalactions.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 15 "X:\WebSite\globalactions.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 16 "X:\WebSite\globalactions.aspx"
    using System.Web.UI.Adapters;
    
    #line default
    #line hidden
    
    #line 19 "X:\WebSite\globalactions.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 20 "X:\WebSite\globalactions.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    /// <summary>
    ///No view state page.
    /// </summary>
    public class GlobalActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState {

        
        #line 8 "X:\WebSite\globalactions.aspx"
        /// <summary>
        /// Passes sender and e through unchanged, so all load-time work is done inside
        /// GARTATRO.WS.GlobalActions.Load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            #line 8 "X:\WebSite\globalactions.aspx"
            GARTATRO.WS.GlobalActions.Load(sender, e);
            #line default
        }
        #line hidden
        /// <summary>
        /// Explicit cast of the context profile: it throws InvalidCastException for another profile
        /// type and gives null when there is no profile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Casts the running application object to ASP.global_asax, which throws
        /// InvalidCastException if it is of another type.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
    }
