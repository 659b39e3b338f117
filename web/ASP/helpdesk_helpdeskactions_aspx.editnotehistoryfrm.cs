/*
 * Builds the post form with ID editnotehistoryfrm, stores it in the page field of that name, sets
 * its styling and upload encoding, and leaves its inner markup to a separate render method.
 */
namespace ASP {
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, global::System.Web.IHttpHandler {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControleditnotehistoryfrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // The page field and the returned value are the same form instance.
            this.editnotehistoryfrm = @__ctrl;
            @__ctrl.ID = "editnotehistoryfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // multipart/form-data lets the post carry file uploads along with ordinary fields.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width:1165px; min-width:102%;");
            
            // The form's content is written by __Rendereditnotehistoryfrm instead of by a tree of
            // child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Rendereditnotehistoryfrm));
            
            object @__o = @__ctrl;
            
            __PageInspector_SetTraceData(new object[] {
                ((object)(@__o)),
                null,
                140012,
                154,
                false});
            
            return @__ctrl;
        }
    }
}
