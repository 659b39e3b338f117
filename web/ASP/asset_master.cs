/*
 * Sets up a page derived from assetmaster to render inside ~/main.master with view state disabled,
 * and supplies content for the HeadContent and MainContent regions through two template builders.
 * FrameworkInitialize runs the base setup and registers the string resource before it builds the
 * control tree.
 */
namespace ASP {
    public partial class asset_master : assetmaster {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(asset_master __ctrl)  {
            __ctrl.MasterPageFile = "~/main.master";
            __ctrl.EnableViewState = false;
            // Each template's delegate runs later, when the matching content region is
            // instantiated, not at this call.
            AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent1)));
            AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(__BuildControlContent2)));
            System.Web.UI.IParserAccessor parserAccessor = __ctrl;
            parserAccessor.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n      "));
        }

        /// <summary>
        /// Being static, each MethodInfo is resolved once for the type rather than once per
        /// request.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        #pragma warning disable 1591

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            __BuildControlTree(this);
        }
        #pragma warning restore 1591
    }
}
