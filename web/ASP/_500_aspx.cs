/*
 * Serves an error page: the response gets HTTP status 500 and a minimal XHTML document whose head
 * holds a title reading "500 Internal error" and whose body is empty. On first construction the
 * constructor fills the type's static string resource and file-dependency caches.
 * FrameworkInitialize then builds the control tree head → title → literal and installs a custom
 * render method. That render method sets the status, writes the opening markup, renders the head
 * as the page's first child control and closes with an empty body. Each trace hook goes through
 * reflection and does nothing when the Page Inspector helper type cannot be loaded.
 */
namespace ASP {
    #line 1 "X:\BrabeTor\500.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 4 "X:\BrabeTor\500.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 7 "X:\BrabeTor\500.aspx"
    using System.Web.UI.Adapters;
    
    #line default
    #line hidden
    
    #line 10 "X:\BrabeTor\500.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 11 "X:\BrabeTor\500.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 12 "X:\BrabeTor\500.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 13 "X:\BrabeTor\500.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    #line 14 "X:\BrabeTor\500.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 15 "X:\BrabeTor\500.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 5 "X:\BrabeTor\500.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class _500_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState, System.Web.IHttpHandler {

        /// <summary>
        /// Shared by all instances. It becomes true only after the string resource and dependencies
        /// below are stored, so later constructions skip that work.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// The page's string resource, read once in the constructor and handed to
        /// SetStringResourcePointer in FrameworkInitialize for every instance.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list for this page's single .aspx file, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        #line 1 "X:\BrabeTor\500.aspx"

        /// <summary>
        /// Runs for every instance. The path and script timeout are set each time, while the static
        /// caches are filled only while __initialized is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public @_500_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/500.aspx";
            if ((ASP._500_aspx.@__initialized == false)) {
                ASP._500_aspx.@__stringResource = this.ReadStringResource();
                // The dependency list holds one entry, this page's own markup file.
                dependencies = new string[1];
                dependencies[0] = "~/500.aspx";
                ASP._500_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP._500_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, and this value is applied on every
            // construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line default
        
        #line hidden
        /// <summary>
        /// Explicit cast: it throws InvalidCastException if the context's profile is some other
        /// profile type, and yields null when Context.Profile is null.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        
        #line hidden
        
        #line 2 "X:\BrabeTor\500.aspx"
        /// <summary>
        /// Returning false turns off automatic name-based wiring of handlers such as Page_Load, so
        /// this page runs such handlers only if they are attached explicitly.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        #line default
        
        #line hidden
        
        #line 2 "X:\BrabeTor\500.aspx"
        /// <summary>
        /// Casts the running application object to global_asax, which throws InvalidCastException
        /// if the application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        
        #line hidden
        
        #line 12 "X:\BrabeTor\500.aspx"
        
    #line default
    #line hidden
        
        #line 9 "X:\BrabeTor\500.aspx"
        
        #line default
        #line hidden
        /// <summary>
        /// Innermost node of the tree. It builds the literal text that becomes the title and
        /// reports it to the trace hook with fixed position data before returning it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("500 Internal error");
            
            #line 9 "X:\BrabeTor\500.aspx"
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        null, 
                        414, 
                        18, 
                        true});
            
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Looks up a static tracing method by name. Type.GetType with throwOnError false returns
        /// null when the assembly or type is absent, so on a host without the helper every wrapper
        /// below becomes a no-op; GetMethod likewise returns null for an unknown method name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
			System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
			if (!(helperType is null))
			{
                return helperType.GetMethod(helperName);
			}
			return null;
		}

        /// <summary>
        /// Calls the static helper (null target) only if it was found. The Begin and End wrappers
        /// below use the same null check.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
			if (!(__PageInspector_SetTraceDataMethod is null))
			{
				__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
			}
		}

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
			if (!(__PageInspector_BeginRenderTracingMethod is null))
			{
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
			}
		}

        private void __PageInspector_EndRenderTracing(object[] parameters) {
			if (!(__PageInspector_EndRenderTracingMethod is null))
			{
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
			}
		}

        /// <summary>
        /// Static readonly, so each lookup runs once when the type is initialised and is then
        /// reused by every instance and request.
        /// </summary>
        private static readonly System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static readonly System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static readonly System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        #line 8 "X:\BrabeTor\500.aspx"
        
        #line default
        #line hidden
        /// <summary>
        /// Builds the title element and attaches the literal from __BuildControl__control4 as its
        /// only child through IParserAccessor, the same path used for children parsed from markup.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__ctrl1;
            
            #line 8 "X:\BrabeTor\500.aspx"
            @__ctrl1 = this.@__BuildControl__control4();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 8 "X:\BrabeTor\500.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 8 "X:\BrabeTor\500.aspx"
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        null, 
                        407, 
                        33, 
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Builds the head element with tag name "head" and adds the title as its only child, so
        /// the returned head carries the whole head subtree.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl1;
            
            #line 8 "X:\BrabeTor\500.aspx"
            @__ctrl1 = this.@__BuildControl__control3();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 8 "X:\BrabeTor\500.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 8 "X:\BrabeTor\500.aspx"
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl, 
                        null, 
                        381, 
                        67, 
                        false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Called from FrameworkInitialize with the page itself. It sets UTF-8 response encoding,
        /// turns off view state and event validation and applies culture. It then adds the head as
        /// the page's first child before installing the render delegate; the render method depends
        /// on that order, because it renders Controls[0] as the head.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP._500_aspx @__ctrl) {
            
            #line 2 "X:\BrabeTor\500.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "X:\BrabeTor\500.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\BrabeTor\500.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\BrabeTor\500.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            
            #line 7 "X:\BrabeTor\500.aspx"
            @__ctrl1 = this.@__BuildControl__control2();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 7 "X:\BrabeTor\500.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 1 "X:\BrabeTor\500.aspx"
            // Once a render delegate is set, the page renders through __Render__control1 instead
            // of its default child loop, so the head appears only where that method renders it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Writes the whole response in order: status, doctype and opening html tag, the head
        /// control, then the empty body and closing tag. Begin and End trace calls bracket each
        /// write and do nothing when the helper is absent.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 5 "X:\BrabeTor\500.aspx"
            
        #line default
        #line hidden
            
            #line 5 "X:\BrabeTor\500.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/500.aspx", 
                        135, 
                        78, 
                        false});
            
            #line default
            #line hidden
            
            #line 5 "X:\BrabeTor\500.aspx"
            
			    // Status text and code are set before any markup is written, since HttpResponse
			    // rejects status changes once headers have been sent.
			    Response.Status = "500 Internal error";
                Response.StatusCode = 500;

            
            #line default
            #line hidden
            
            #line 5 "X:\BrabeTor\500.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 9 "X:\BrabeTor\500.aspx"
            
        #line default
        #line hidden
            
            #line 9 "X:\BrabeTor\500.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/500.aspx", 
                        213, 
                        168, 
                        true});
            
            #line default
            #line hidden
            
            #line 9 "X:\BrabeTor\500.aspx"
            @__w.Write("\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w" +
                    "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\n\n<html xmlns=\"http://www.w3.org/" +
                    "1999/xhtml\">\n");
            
            #line default
            #line hidden
            
            #line 16 "X:\BrabeTor\500.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 7 "X:\BrabeTor\500.aspx"
            // parameterContainer is the page, and index 0 is the head added in __BuildControlTree.
            // Adding any child ahead of it would change what renders here.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #line 20 "X:\BrabeTor\500.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/500.aspx", 
                        448, 
                        24, 
                        true});
            
            #line default
            #line hidden
            
            #line 20 "X:\BrabeTor\500.aspx"
            @__w.Write("\n<body>\n</body>\n</html>\n");
            
            #line default
            #line hidden
            
            #line 7 "X:\BrabeTor\500.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Order matters here. The string resource pointer and control tree are set up before
        /// dependencies are added, and ValidateInput then marks the request collections for
        /// validation when they are read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP._500_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP._500_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Fixed hash for this page type, returned unchanged for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1238305174;
        }
        
        #line default
        #line hidden
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
