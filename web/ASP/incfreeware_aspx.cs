/*
 * Renders a small table fragment with two path-prefixed images, a slice of the string resource and
 * a bold "Learn more." link. freeware.aspx embeds this output through Server.Execute. The class
 * derives directly from Page and declares no session-state interface, unlike the surrounding
 * pages. As with the other pages, statics cache the resource and dependencies on first
 * construction, and FrameworkInitialize installs __Render__control1 as the sole writer of output.
 * Every step is traced through optional helpers that are skipped when the helper type is absent.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class incfreeware_aspx : global::System.Web.UI.Page, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across instances. Once set, later constructions skip the resource read and the
        /// dependency wrapping.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the resource block that the single WriteUTF8ResourceString call in the render
        /// method reads from.
        /// </summary>
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public incfreeware_aspx() {
            string[] dependencies;
            // Both the virtual path and the dependency entry below name this fragment's own markup
            // file.
            this.AppRelativeVirtualPath = "~/incfreeware.aspx";
            if ((ASP.incfreeware_aspx.__initialized == false)) {
                ASP.incfreeware_aspx.__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/incfreeware.aspx";
                ASP.incfreeware_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.incfreeware_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds. 30000000 seconds is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False stops handlers from being bound by name, so rendering is the only thing this page
        /// does.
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.incfreeware_aspx @__ctrl) {
            // The UTF-8 encoding matches the UTF-8 resource write in the render method.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the fragment in five traced steps: an opening literal, a prefix, a resource
        /// slice, a second prefix, and the closing literal. The offsets chain, for example 159 +
        /// 188 = 347 and 372 + 369 = 741.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/incfreeware.aspx",
                        159,
                        188,
                        true});
            @__w.Write("\n" +
                    "<table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\n" +
                    "  <tr>\n" +
                    "    <td><table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n" +
                    "      <tr>\n" +
                    "        <td width=\"34\" valign=\"top\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/incfreeware.aspx",
                        347,
                        25,
                        false});
            // Starts the first image's src attribute, which was opened at the end of the previous
            // literal.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/incfreeware.aspx",
                        372,
                        369,
                        true});
            // Writes 369 bytes from offset 15610 of the resource. This slice ends by opening the
            // src attribute that the next prefix fills.
            this.WriteUTF8ResourceString(@__w, 15610, 369, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/incfreeware.aspx",
                        741,
                        25,
                        false});
            // Second prefix. It is completed by the images/hand.png path in the closing literal.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/incfreeware.aspx",
                        766,
                        168,
                        true});
            // Finishes the hand image, writes the external "Learn more." link, and closes both
            // tables.
            @__w.Write("images/hand.png\" align=\"absbottom\" /> <a href=\"http://www.vendor.example/purchase.aspx?s=t\" ><b>Learn more." +
                    "</b></a></td>\n" +
                    "      </tr>\n" +
                    "    </table></td>\n" +
                    "  </tr>\n" +
                    "</table>\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        /// <summary>
        /// Null when the tracing helper cannot be resolved. In that case the Begin wrapper does
        /// nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Uses Type.GetType without throwing, so a missing tracing assembly produces null instead
        /// of an error.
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
        /// A static invocation with a null target. It runs only when the lookup found the method.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.incfreeware_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.incfreeware_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.incfreeware_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.incfreeware_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.incfreeware_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.incfreeware_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant returned for this page type.
            return -1252864441;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates straight to the base page pipeline.
            base.ProcessRequest(context);
        }
    }
}
