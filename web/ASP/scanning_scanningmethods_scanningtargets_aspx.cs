/*
 * Connects the scanning-targets page to the ASP.NET request pipeline. On initialization it builds
 * the control tree, registers file dependencies and turns on request validation, then hands each
 * request to the base page. Optional render-tracing helpers are looked up by reflection once, when
 * the class loads, and are called only if they were found.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// scanning_scanningmethods_scanningtargets_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class scanning_scanningmethods_scanningtargets_aspx : global::Scanning_ScanningMethods_ScanningTargets, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static initializer for PageInspector support.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Both false arguments make a missing assembly or type return null instead of
            // throwing, so the page still runs when the tracing library is absent.
            Type traceHelpers = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpers != null)) {
                return traceHelpers.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Does nothing when the helper was not found; the null target is used because the
            // method is static.
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Static field initializers run once per type, so the reflection lookup is not repeated on
        /// every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            __BuildControlTree(this);
            AddWrappedFileDependencies(@__fileDependencies);
            // Request values that the page reads after this call are checked by ASP.NET request
            // validation.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Always returns the same constant for this page type.
            return 149352372;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
