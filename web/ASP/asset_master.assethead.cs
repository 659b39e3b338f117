namespace ASP {
    
    
    public partial class asset_master {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private System.Web.UI.ITemplate @__Template_assethead;
        
        private System.Web.UI.ITemplate @__Template_assetdetail;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_master() {
            this.AppRelativeVirtualPath = "~/asset.master";
            if ((global::ASP.asset_master.@__initialized == false)) {
                global::ASP.asset_master.@__stringResource = System.Web.UI.TemplateControl.ReadStringResource(typeof(global::ASP.asset_master));
                global::ASP.asset_master.@__initialized = true;
            }
            this.ContentPlaceHolders.Add("assethead");
            this.ContentPlaceHolders.Add("assetdetail");
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.asset_master.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.asset_master.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlassethead() {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.assethead = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "assethead";
            if ((this.ContentTemplates != null)) {
                this.__Template_assethead = ((System.Web.UI.ITemplate)(this.ContentTemplates["assethead"]));
            }
            if ((this.__Template_assethead != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assethead);
            }
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.__BuildControlassethead();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <script src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("js/jquery-1.9.1.min.js\" type=\"text/javascript\"></script>\r\n    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n");
        }
        
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <div id=\"assetdetail\">\r\n        ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n    </div>\r\n");
        }
    }
}
