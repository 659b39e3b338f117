    /*
     * Page class behind an asset hover view. Page_Load checks the current user's website access
     * and then lets GARTATRO.WS.HoverAsset.Load fill every public field and three control
     * references by ref. The public fields hold the data the page shows. The three tables start
     * empty, the other reference fields start null and the numbers start at zero until Load
     * assigns them.
     */
    #line 1 "X:\WebSite\hoverasset.aspx"
    using Ralvorix;
    
    #line default
    #line hidden
    
    #line 4 "X:\WebSite\hoverasset.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 5 "X:\WebSite\hoverasset.aspx"
    
    #line default
    #line hidden
    
    #line 7 "X:\WebSite\hoverasset.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    #line 8 "X:\WebSite\hoverasset.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 11 "X:\WebSite\hoverasset.aspx"
    using System.Web.UI.Adapters;
    
    #line default
    #line hidden
    
    #line 14 "X:\WebSite\hoverasset.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 15 "X:\WebSite\hoverasset.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 16 "X:\WebSite\hoverasset.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    /// <summary>
    ///No view state page.
    /// </summary>
    public class hoverasset : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState {

        /// <summary>
        /// These three tables start empty, so code that reads them gets zero rows rather than null
        /// if Load leaves them in place. Because they are passed by ref, Load may also replace them
        /// with other tables.
        /// </summary>
        public System.Data.DataTable ItemData = new System.Data.DataTable();
        public System.Data.DataTable lastlogon = new System.Data.DataTable();
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string lastnote = "";
        public System.Data.DataTable subscribers = new System.Data.DataTable();
        /// <summary>
        /// Numeric fields such as this and the counts below start at 0 and keep that value unless
        /// Load writes them.
        /// </summary>
        public int children;
        public GARTATRO.Enums.HoverType type;
        public int assetid;
        /// <summary>
        /// Unlike the other tables, this one starts null, so any reader must cope with null if Load
        /// does not set it.
        /// </summary>
        public System.Data.DataTable dsAssetRelations;
        public int tasks;
        public int notes;
        public int agentnotes;
        /// <summary>
        /// Starts null; Load supplies the array.
        /// </summary>
        public string[] metroimgs;
        public int subtype;
        public int comments;
        public int docs;
        public int deploym;
        public bool showpriority;
        public bool inlocation;
        /// <summary>
        /// Starts null; Load may set it through its ref parameter.
        /// </summary>
        public GARTATRO.Models.Event ev;
        
        #line 10 "X:\WebSite\hoverasset.aspx"
        /// <summary>
        /// Table row control passed to Load by ref together with userrelationsdiv and
        /// relationsrepeateruser, so Load can work on these controls or replace the references.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlTableRow assetrelationsdiv;
        
        #line default
        #line hidden
        
        #line 20 "X:\WebSite\hoverasset.aspx"
        /// <summary>
        /// The order matters: the access check comes first, so Load runs only when the check
        /// returns without throwing.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            #line 9 "X:\WebSite\hoverasset.aspx"
                GARTATRO.User.Current().CheckUserWebsiteAccess();
                // Every argument after sender and e is passed by ref, so after this call the
                // fields hold whatever Load assigned, including possibly new DataTable instances.
                GARTATRO.WS.HoverAsset.Load(sender, e, ref ItemData, ref ev, ref children, ref type, ref lastlogon, ref assetid, ref dsAssetRelations, ref tasks, ref notes, ref agentnotes, ref metroimgs, ref lastnote, ref subscribers, ref subtype, ref assetrelationsdiv, ref userrelationsdiv, ref relationsrepeateruser, ref comments, ref docs, ref deploym, ref showpriority, ref inlocation);
            
            #line default
            #line hidden
        }
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        #line hidden
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
        
        #line 12 "X:\WebSite\hoverasset.aspx"
        protected System.Web.UI.WebControls.Repeater relationsrepeateruser;
        
        #line default
        #line hidden
        
        #line 14 "X:\WebSite\hoverasset.aspx"
        protected System.Web.UI.HtmlControls.HtmlTableRow userrelationsdiv;
        
        #line default
        #line hidden
    }
