/*
 * Renders a page that first runs the current user's check for the EditGroupConfiguration
 * permission and then writes fixed markup, mostly taken from a shared string resource. Around that
 * markup it writes URL path prefixes, an export link and the HTML-encoded request host. The
 * constructor loads the string resource and the file dependencies once for the type and stores
 * them in static fields. FrameworkInitialize then points the page at that resource and installs
 * __Render__control1 as the render delegate, so all output comes from that one method. Each step
 * of that method is wrapped in Page Inspector tracing calls, which do nothing when the tracing
 * helper type cannot be loaded.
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
    public class configurecustomactions_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances of the page. The first constructor run fills the two fields
        /// below and sets this flag; later runs skip that work and reuse the static values.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The page's string resource block, read once. Each WriteUTF8ResourceString call writes a
        /// slice of it, given as an offset and a length.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// The wrapped dependency list, built once and attached to each page instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configurecustomactions_aspx() {
            string[] dependencies;
            // Set on every instance because the path is per-instance state, while the resource and
            // the dependency list are shared statics.
            this.AppRelativeVirtualPath = "~/ConfigureCustomActions.aspx";
            if ((ASP.configurecustomactions_aspx.__initialized == false)) {
                ASP.configurecustomactions_aspx.__stringResource = this.ReadStringResource();
                // There is a single dependency: the page's own markup file.
                dependencies = new string[1];
                dependencies[0] = "~/ConfigureCustomActions.aspx";
                ASP.configurecustomactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.configurecustomactions_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 comes to about 347 days. It is
            // reassigned on each construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// The cast throws if Context.Profile holds a non-null profile of a different type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// With false, the page does not bind Page_Load-style handlers by name. This page's work
        /// therefore happens only in the render delegate.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Exposes the running application object typed as global_asax. The cast fails if the
        /// application instance is of another type.
        /// </summary>
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.configurecustomactions_aspx @__ctrl) {
            // The UTF-8 response encoding matches the WriteUTF8ResourceString calls, which write
            // resource slices as UTF-8. View state and event validation are both turned off.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is initialized before the render delegate is installed and before any
            // rendering happens.
            this.InitializeCulture();
            // Replaces the default child rendering with __Render__control1, so the page has no
            // child controls of its own to render.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page in one fixed sequence. Each Begin call passes the writer, the page path,
        /// an offset and a length in the markup, and a flag that is true for literal spans. The
        /// spans are contiguous: 299 + 354 = 653, which is the next span's offset.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        222,
                        77,
                        false});
            // This is the first step, so whatever this check does about a missing
            // EditGroupConfiguration permission happens before any markup reaches the writer.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditGroupConfiguration);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        299,
                        354,
                        true});
            // Writes 354 bytes starting at offset 15979 of the string resource. The length matches
            // the traced span length of 354.
            this.WriteUTF8ResourceString(@__w, 15979, 354, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        653,
                        25,
                        false});
            // The prefix is written directly before the relative URL in the next literal
            // (ExportFile.aspx), so the link resolves against it.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        678,
                        44,
                        true});
            // Finishes the link target with a type=trustedSite query and closes the tag. It then
            // opens an img src attribute, which the next PathPrefix write continues.
            @__w.Write("ExportFile.aspx?type=trustedSite\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        722,
                        26,
                        false});
            // Starts the image path opened by the previous literal. The rest of the path comes
            // from the next resource slice.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        748,
                        359,
                        true});
            // Resource slice of 359 bytes at offset 16333. The next write starts at markup offset
            // 748 + 359 = 1107.
            this.WriteUTF8ResourceString(@__w, 16333, 359, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1107,
                        42,
                        false});
            // The host name comes from the request URL, so it is HTML-encoded before it goes into
            // the markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Request.Url.Host));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1149,
                        22,
                        true});
            // Starts by closing a span, then opens another img src attribute, which the following
            // prefix write continues.
            @__w.Write("</span>\n" +
                    "    <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1171,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1197,
                        356,
                        true});
            // Resource slice of 356 bytes at offset 16692, covering markup span 1197 to 1553.
            this.WriteUTF8ResourceString(@__w, 16692, 356, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1553,
                        26,
                        false});
            // This prefix and the literal after it together form the IEcustomactions.jpg image
            // path.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/ConfigureCustomActions.aspx",
                        1579,
                        51,
                        true});
            // The last literal. It closes the img tag and ends the page output.
            @__w.Write("img/configureCustomActions/IEcustomactions.jpg\" />\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        /// <summary>
        /// Resolved once when the type is initialized. Both fields stay null when the helper type
        /// or method cannot be found, and the tracing wrappers then skip their calls.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing assembly or type yields
        /// null instead of an exception. GetMethod also returns null when no public method has that
        /// name.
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
        /// The helper methods are invoked with a null target, which means they are static. The
        /// parameter array is passed through unchanged.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configurecustomactions_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configurecustomactions_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the matching Begin call, using only the writer as its
        /// argument.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configurecustomactions_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configurecustomactions_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.configurecustomactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.configurecustomactions_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant returned for this page type.
            return -957128423;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
