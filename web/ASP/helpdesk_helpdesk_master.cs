namespace ASP {
    using System.Web.UI;
    using System.Web.UI.WebControls;
    
    
    public partial class helpdesk_helpdesk_master {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private ITemplate @__Template_HeadContent;
        
        private ITemplate @__Template_MainContent;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_helpdesk_master() {
            this.AppRelativeVirtualPath = "~/helpdesk/helpdesk.master";
            if ((ASP.helpdesk_helpdesk_master.@__initialized == false)) {
                ASP.helpdesk_helpdesk_master.@__stringResource = ReadStringResource(typeof(ASP.helpdesk_helpdesk_master));
                ASP.helpdesk_helpdesk_master.@__initialized = true;
            }
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlHeadContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.HeadContent = @__ctrl;
            @__ctrl.ID = "HeadContent";
            if ((this.ContentTemplates != null)) {
                this.@__Template_HeadContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.@__Template_HeadContent != null)) {
                this.@__Template_HeadContent.InstantiateIn(@__ctrl);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.@__BuildControlHeadContent();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlMainContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.MainContent = @__ctrl;
            @__ctrl.ID = "MainContent";
            if ((this.ContentTemplates != null)) {
                this.@__Template_MainContent = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            if ((this.@__Template_MainContent != null)) {
                this.@__Template_MainContent.InstantiateIn(@__ctrl);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.@__BuildControlMainContent();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <div id=\"helpdesk\" class=\"helpdesk\">\r\n        "));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    </div>\r\n"));
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type loadHelperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((loadHelperType != null)) {
                return loadHelperType.GetMethod(helperName);
            }
            return null;
        }
    }
}
