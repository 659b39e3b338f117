/*
 * Creates the "assetdetail" content placeholder of this master page, fills it from a content
 * page's template when one is given, and adds it as a child of the control passed to
 * __BuildControlContent2, whose rendering then goes through __RenderContent2.
 */
namespace ASP {
    
    
    public partial class asset_master : global::assetmaster {
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlassetdetail() {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // The field lets other members of the page reach this placeholder.
            this.assetdetail = __ctrl;
            __ctrl.TemplateControl = this;
            __ctrl.ID = "assetdetail";
            // ContentTemplates is null when no content page supplies templates, so the lookup is
            // skipped.
            if ((this.ContentTemplates != null)) {
                this.__Template_assetdetail = ((System.Web.UI.ITemplate)(this.ContentTemplates["assetdetail"]));
            }
            // Without a template for "assetdetail", nothing is instantiated and the placeholder
            // stays empty.
            if ((this.__Template_assetdetail != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assetdetail);
            }
            __PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        149415,
                        58,
                        false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.__BuildControlassetdetail();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The parent renders through __RenderContent2, not its default child rendering.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
    }
}
