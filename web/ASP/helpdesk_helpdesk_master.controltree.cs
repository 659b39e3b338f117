namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(helpdesk_helpdesk_master @__ctrl) {
            
            @__ctrl.MasterPageFile = "~/main.master";
            
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            @__BuildControlTree(this);
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
    }
}
#if FAST_OBJECT_FACTORY
namespace __ASP {
    
    internal class @FastObjectFactory_app_web_qxz4tvcy {
        
        private @FastObjectFactory_app_web_qxz4tvcy() {
        }
        
        private static object @Create_ASP_helpdesk_printpreview_aspx() {
            return new ASP.helpdesk_printpreview_aspx();
        }
        
        private static object @Create_ASP_helpdesk_refreshcache_aspx() {
            return new ASP.helpdesk_refreshcache_aspx();
        }
        
        private static object @Create_ASP_helpdesk_helpdeskactions2_aspx() {
            return new ASP.helpdesk_helpdeskactions2_aspx();
        }
        
        private static object @Create_ASP_helpdesk_ticketnotes_aspx() {
            return new ASP.helpdesk_ticketnotes_aspx();
        }
        
        private static object @Create_ASP_helpdesk_helpdesk_master() {
            return new ASP.helpdesk_helpdesk_master();
        }
    }
}
#endif
