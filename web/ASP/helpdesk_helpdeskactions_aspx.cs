namespace ASP {
    using System.Web.UI;
    
    
    public partial class helpdesk_helpdeskactions_aspx : System.Web.SessionState.IRequiresSessionState {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_helpdeskactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions.aspx";
            if ((ASP.helpdesk_helpdeskactions_aspx.@__initialized == false)) {
                ASP.helpdesk_helpdeskactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/helpdesk/HelpdeskActions.aspx";
                ASP.helpdesk_helpdeskactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.helpdesk_helpdeskactions_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type loadHelperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((loadHelperType != null)) {
                return loadHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.helpdesk_helpdeskactions_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.helpdesk_helpdeskactions_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void @__Rendereditnotehistoryfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n        <textarea name=\"note\" id=\"note\" rows=\"12\" style=\"width: 100%;\">");
            @__w.Write(this.Server.HtmlEncode(this.notetext));
            @__w.Write("</textarea>\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.helpdesk_helpdeskactions_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControleditnotehistoryfrm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "editnotehistory"))) {
                parameterContainer.Controls[0].RenderControl(@__w);
                @__w.Write("\n");
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.helpdesk_helpdeskactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.helpdesk_helpdeskactions_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1309245810;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
