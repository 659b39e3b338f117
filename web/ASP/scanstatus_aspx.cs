/*
 * Writes a small status fragment for a scan server. After an access check and no-cache headers, it
 * emits one of four outputs depending on the base class's Serverdown, Inprogress and Placeinqueue
 * members. If the server is down it writes a red "Scanserver unavailable" span. Otherwise a scan
 * in progress or a non-zero queue place shows the scanning image, with the place written after
 * "Queued:", and any other state shows the idle image. The control tree holds no children, and the
 * render delegate writes everything directly, wrapping each write in optional trace calls.
 */
namespace ASP {
    using System;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanstatus_aspx : global::scanstatus, System.Web.IHttpHandler {

        /// <summary>
        /// Per-type flag. It becomes true only after the string resource and dependencies below are
        /// stored.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// String resource read once and applied to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Dependencies for the markup and code-behind files, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets path and timeout on every instance and fills the static caches only while
        /// __initialized is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public @scanstatus_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/scanstatus.aspx";
            if ((scanstatus_aspx.@__initialized == false)) {
                scanstatus_aspx.@__stringResource = this.ReadStringResource();
                // Both scanstatus.aspx and scanstatus.aspx.cs are listed, so a change to either
                // file is part of the page's dependency set.
                dependencies = new string[2];
                dependencies[0] = "~/scanstatus.aspx";
                dependencies[1] = "~/scanstatus.aspx.cs";
                scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                scanstatus_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is reapplied for each instance.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Adds no children. It only sets page options and the render delegate, so all output comes
        /// from __Render__control1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(scanstatus_aspx @__ctrl) {
            
            #line 1 "X:\scanstatus.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "X:\scanstatus.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\scanstatus.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\scanstatus.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 1 "X:\scanstatus.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Picks exactly one output. Example: Serverdown false, Inprogress false, Placeinqueue 3
        /// gives the scanning image followed by "Queued: 3". Serverdown true gives only the red
        /// span, whatever the other members hold.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 3 "X:\scanstatus.aspx"
            
        #line default
        #line hidden
            
            #line 3 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        239, 
                        218, 
                        false});
            
            #line default
            #line hidden
            
            #line 3 "X:\scanstatus.aspx"
            
            // The access check runs before any header or markup; if it throws, nothing below runs.
            GARTATRO.General.CheckWebsiteAccess();
            
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            
            #line default
            #line hidden
            
            #line 14 "X:\scanstatus.aspx"
            
                // A down server takes precedence: when Serverdown is true, Inprogress and
                // Placeinqueue are not read at all.
                if(!Serverdown) {
                    // An active scan takes precedence over any queue position.
                    if(Inprogress) {
                
            
            #line default
            #line hidden
            
            #line 14 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        457, 
                        11, 
                        true});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            @__w.Write("\n<img src=\"");
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        468, 
                        25, 
                        false});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            // PathPrefix() starts the image URL; the same prefix is used in all three image
            // branches.
            @__w.Write( GARTATRO.General.PathPrefix() );
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        493, 
                        92, 
                        true});
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            // Each image carries id "scanimage" and a rel attribute. rel is 1 for the scanning and
            // queued states and 0 for idle and unavailable, and any new branch should keep that
            // pattern.
            @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Sca" +
                    "n in progress\n  \n   ");
            
            #line default
            #line hidden
            
            #line 17 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 19 "X:\scanstatus.aspx"
            // The queue branch compares the text form of Placeinqueue with "0". A place of 3 takes
            // this branch and prints "Queued: 3", while 0 falls through to the idle image.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        585, 
                        71, 
                        false});
            
            #line default
            #line hidden
            
            #line 19 "X:\scanstatus.aspx"
            }else if(Placeinqueue.ToString()!="0"){
                
            
            #line default
            #line hidden
            
            #line 19 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        656, 
                        13, 
                        true});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            @__w.Write("\n  <img src=\"");
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        669, 
                        25, 
                        false});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            @__w.Write( GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        694, 
                        77, 
                        true});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Que" +
                    "ued: ");
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        771, 
                        19, 
                        false});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            // The queue value is HTML-encoded, so it is inserted as text rather than markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Placeinqueue));
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        790, 
                        7, 
                        true});
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            @__w.Write("\n      ");
            
            #line default
            #line hidden
            
            #line 21 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 23 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        797, 
                        25, 
                        false});
            
            #line default
            #line hidden
            
            #line 23 "X:\scanstatus.aspx"
            }else {
                
            
            #line default
            #line hidden
            
            #line 23 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        822, 
                        17, 
                        true});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            @__w.Write("\n      <img src=\"");
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        839, 
                        25, 
                        false});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            @__w.Write( GARTATRO.General.PathPrefix() );
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        864, 
                        64, 
                        true});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            // Idle state: a static image with rel="0" and no text after it.
            @__w.Write("images/idle.png\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\"/>");
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        928, 
                        31, 
                        false});
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            }
                }else{
                
            
            #line default
            #line hidden
            
            #line 25 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 27 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        959, 
                        56, 
                        true});
            
            #line default
            #line hidden
            
            #line 27 "X:\scanstatus.aspx"
            // Unavailable state: no image, only a span whose rel is 0 like the idle state.
            @__w.Write("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>");
            
            #line default
            #line hidden
            
            #line 27 "X:\scanstatus.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 27 "X:\scanstatus.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/scanstatus.aspx", 
                        1015, 
                        7, 
                        false});
            
            #line default
            #line hidden
            
            #line 27 "X:\scanstatus.aspx"
            }
            
            #line default
            #line hidden
            
            #line 3 "X:\scanstatus.aspx"
            // Final End trace. On every branch it pairs with the most recent Begin, so trace calls
            // stay balanced.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
        }
        /// <summary>
        /// Returns null when the helper type or method cannot be found, which makes the wrappers
        /// below do nothing.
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
        /// Invokes the static helper only when it was found; the End wrapper follows the same rule.
        /// </summary>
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
        /// Each lookup runs once when the type is initialised and is then shared by all instances.
        /// </summary>
        private static readonly System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static readonly System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Sets the string resource pointer, builds the tree and adds dependencies, in that order.
        /// ValidateInput then marks request collections for validation when they are read.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(scanstatus_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(scanstatus_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        /// <summary>
        /// Fixed hash for this page type, returned unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2103191765;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
