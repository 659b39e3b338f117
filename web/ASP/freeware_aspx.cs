/*
 * Renders a single boxed table with a heading image and the text "License required". The body cell
 * holds the output of incfreeware.aspx, which is run in place with Server.Execute. The constructor
 * caches the string resource and file dependencies in static fields on first use.
 * FrameworkInitialize sets up the page and installs __Render__control1, which writes every piece
 * of output in a fixed order. Each step is wrapped in optional Page Inspector tracing that does
 * nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class freeware_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor. It is shared by all instances, and
        /// later constructions reuse the cached resource and dependencies.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Set once from ReadStringResource and handed to SetStringResourcePointer in
        /// FrameworkInitialize. This page's render method writes only inline literals and never
        /// uses it.
        /// </summary>
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public freeware_aspx() {
            string[] dependencies;
            // The path is set per instance. The static setup below runs only for the first
            // instance.
            this.AppRelativeVirtualPath = "~/freeware.aspx";
            if ((ASP.freeware_aspx.__initialized == false)) {
                ASP.freeware_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/freeware.aspx";
                ASP.freeware_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.freeware_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is roughly 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The cast throws if a non-null profile of another type is configured.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False means handlers are not bound by name, so rendering is the only place this page
        /// does work.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Unlike the sibling pages, this one also sets the content type explicitly to text/html
        /// before installing its render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.freeware_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Makes __Render__control1 the page's only output path.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Output order: the opening table markup, the path prefix for the premium image, the rest
        /// of the header and the start of the body cell, the executed include, and then the closing
        /// tags. The spans are contiguous, for example 187 + 118 = 305.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/freeware.aspx",
                        187,
                        118,
                        true});
            @__w.Write("\n" +
                    "<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"boxg\">\n" +
                    "  <tr>\n" +
                    "    <td class=\"mhead\" ><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/freeware.aspx",
                        305,
                        25,
                        false});
            // Supplies the prefix for the images/premium.png path that the next literal finishes.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/freeware.aspx",
                        330,
                        236,
                        true});
            // Closes the heading row and opens the nested table cell that the executed page's
            // output fills.
            @__w.Write("images/premium.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> License required</td>\n" +
                    "  </tr>\n" +
                    "  <tr>\n" +
                    "    <td><div class=\"mcontent0\">\n" +
                    "        <table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\n" +
                    "          <tr>\n" +
                    "            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/freeware.aspx",
                        566,
                        40,
                        false});
            // Runs incfreeware.aspx and writes its output into the current response at this point,
            // between the opening and closing cell markup. It is traced as a 40-character code
            // span starting at offset 566.
            this.Server.Execute("incfreeware.aspx");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/freeware.aspx",
                        606,
                        72,
                        true});
            // Closes the inner cell, the nested table, the content div and the outer box table
            // opened earlier.
            @__w.Write("</td>\n" +
                    "          </tr>\n" +
                    "        </table>\n" +
                    "    </div></td>\n" +
                    "  </tr>\n" +
                    "</table>\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        /// <summary>
        /// Looked up once through reflection. The value is null when the tracing helper is
        /// unavailable.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Returns null rather than throwing when either the helper type or the named method is
        /// missing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type loadHelperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((loadHelperType != null)) {
                return loadHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Calls the static helper with the given arguments, but only if the lookup succeeded.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.freeware_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.freeware_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.freeware_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.freeware_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.freeware_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.freeware_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant returned for this page type.
            return -1252864441;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Hands the request to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
