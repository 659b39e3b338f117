/*
 * Builds and renders two form pages. edittab_aspx produces a tab-editing form with a tab name box,
 * a hidden tab ID, a delete link and a panel holding a global-tab checkbox. The control tree is
 * built once per request in FrameworkInitialize. Child controls are added in a fixed order that
 * the render delegates later read back by index. Each build step reports its control to an
 * optional tracing helper found by reflection. Each render step brackets its literal writes with
 * begin/end tracing calls that do nothing when the helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Adapters;

    public partial class hoverasset_aspx : hoverasset, IHttpHandler {
        
        [DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base initialization runs first, so the string resource pointer, control tree and
            // file dependencies are applied on top of it. The control tree is built by the class's
            // own __BuildControlTree.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(hoverasset_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(hoverasset_aspx.@__fileDependencies);
            // Validation of the request collections must be requested explicitly here;
            // edittab_aspx below does not make this call.
            this.Request.ValidateInput();
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant for this page type. Do not change it unless the type itself
            // changes.
            return 687492187;
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once per type when static fields are initialized. It stays null when the helper
        /// method or its assembly cannot be found.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
    
    /// <summary>
    /// Marks the page as needing read/write session state. Its markup has the form as the single
    /// top-level child.
    /// </summary>
    [CompilerGlobalScopeAttribute()]
    public class edittab_aspx : EditTab, System.Web.SessionState.IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// Guards the one-time, type-wide load of the string resource and file dependencies, which
        /// the constructor performs for the first instance only.
        /// </summary>
        private static bool @__initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [DebuggerNonUserCodeAttribute()]
        public edittab_aspx() {
            // The constructor runs on every instance, but the static block below runs only until
            // __initialized is set, so later instances reuse the cached resource and dependency
            // objects.
            this.AppRelativeVirtualPath = "~/EditTab.aspx";
            if ((edittab_aspx.@__initialized == false)) {
                edittab_aspx.@__stringResource = this.ReadStringResource();
                // Both the markup file and its code-behind file are wrapped, and
                // FrameworkInitialize registers them for each request.
                edittab_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/EditTab.aspx",
                        "~/EditTab.aspx.cs"});
                edittab_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so each instance sets the request timeout to 30,000,000
            // seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [DebuggerNonUserCodeAttribute()]
        private Label @__BuildControl__control2() {
            Label @__ctrl;
            @__ctrl = new Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Text = "Tab name:";
            // The same five-slot array shape appears in every build method: slot 0 holds the
            // control, slot 1 is left null, and slots 2–4 are passed through unchanged to the
            // tracing helper.
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 394;
            @__tracingData[3] = 55;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The type is looked up with throwOnError and ignoreCase both false. A missing
            // assembly therefore yields null instead of an exception, which turns all tracing into
            // no-ops.
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelp" + 
                    "ers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Cultur" + 
                    "e=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                // GetMethod can itself return null if no public method has this name. The wrappers
                // below check for that.
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper as a static method (null target) with the given array as its argument
        /// list. It does nothing when the method was not resolved. The two render-tracing wrappers
        /// below follow the same pattern.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((edittab_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                edittab_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((edittab_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                edittab_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((edittab_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                edittab_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [DebuggerNonUserCodeAttribute()]
        private TextBox @__BuildControltxtTabs() {
            TextBox @__ctrl;
            @__ctrl = new TextBox();
            // Assigned to the page field before configuration so that code-behind can read the tab
            // name typed by the user through txtTabs.
            this.@txtTabs = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "txtTabs";
            @__ctrl.CssClass = "txtTabs";
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 457;
            @__tracingData[3] = 74;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// The hidden field carries the tab ID across the post. It has no skin applied and its
        /// value is set elsewhere.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        private HiddenField @__BuildControltxtTabID() {
            HiddenField @__ctrl;
            @__ctrl = new HiddenField();
            this.@txtTabID = @__ctrl;
            @__ctrl.ID = "txtTabID";
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 539;
            @__tracingData[3] = 48;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// This literal and control4 wrap the isGlobal checkbox in raw label markup, so clicking
        /// the caption text toggles the checkbox in the browser.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        private LiteralControl @__BuildControl__control3() {
            LiteralControl @__ctrl;
            @__ctrl = new LiteralControl("<label>");
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 873;
            @__tracingData[3] = 7;
            @__tracingData[4] = true;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private CheckBox @__BuildControlisGlobal() {
            CheckBox @__ctrl;
            @__ctrl = new CheckBox();
            this.@isGlobal = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "isGlobal";
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 880;
            @__tracingData[3] = 45;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private LiteralControl @__BuildControl__control4() {
            LiteralControl @__ctrl;
            @__ctrl = new LiteralControl(" Global Tab (Visible for all users)</label>");
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 925;
            @__tracingData[3] = 43;
            @__tracingData[4] = true;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Panel @__BuildControlglobalConfig() {
            Panel @__ctrl;
            @__ctrl = new Panel();
            this.@globalConfig = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "globalConfig";
            // The panel starts hidden, so the label markup, the isGlobal checkbox and its caption
            // render only if Visible becomes true later in the request.
            @__ctrl.Visible = false;
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The children are added in this order: opening label markup, checkbox, then caption
            // with the closing tag. This order must match for the label markup to stay
            // well-formed.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.CheckBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlisGlobal();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl3);
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 812;
            @__tracingData[3] = 168;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlForm @__BuildControlform1() {
            HtmlForm @__ctrl;
            @__ctrl = new HtmlForm();
            this.@form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // Posts into the window or frame named frmwidget rather than replacing the current
            // page.
            @__ctrl.Target = "frmwidget";
            @__ctrl.Method = "post";
            System.Web.UI.WebControls.Label @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtTabs();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.HiddenField @__ctrl3;
            @__ctrl3 = this.@__BuildControltxtTabID();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Panel @__ctrl4;
            @__ctrl4 = this.@__BuildControlglobalConfig();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The four children above are added in a fixed order (label, txtTabs, txtTabID,
            // globalConfig). __Renderform1 addresses them as Controls[0] to Controls[3], so
            // inserting or reordering a child changes what each slot renders.
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Renderform1));
            object[] @__tracingData = new object[5];
            @__tracingData[0] = @__ctrl;
            @__tracingData[2] = 294;
            @__tracingData[3] = 65;
            @__tracingData[4] = false;
            this.__PageInspector_SetTraceData(@__tracingData);
            return @__ctrl;
        }
        
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Ends the tracing span opened by the caller before this delegate runs. Every literal
            // write below sits between a Begin and an End call, and every child control renders
            // outside a span.
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    359,
                    35,
                    true});
            @__w.Write("\r\n    " +
                    "<div>\r\n  \r\n                  ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // Controls[0] is the "Tab name:" label; the next two slots are txtTabs and txtTabID.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    449,
                    8,
                    true});
            @__w.Write("\r\n      ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    531,
                    8,
                    true});
            @__w.Write("\r\n      ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    587,
                    130,
                    true});
            // The delete link only calls a client-side DeleteTab function and returns false, so
            // the browser does not follow href="#".
            @__w.Write("   \r\n      <br />\r\n" +
                    "      <br/>\r\n      <a href=\"#\" class=\"btn\" id=\"btnDeleteTab\" onclick=\"DeleteT" +
                    "ab(this);return false;\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    717,
                    25,
                    false});
            // Whatever PathPrefix returns is written as-is, with no encoding, directly in front of
            // "images/delete.png" inside the img src attribute.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    742,
                    70,
                    true});
            @__w.Write("images/delete.png\" /> Delete this tab</a>\r\n      <br /> <br />\r\n     " +
                    " ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // Controls[3] is the globalConfig panel, which emits nothing while its Visible is
            // false.
            parameterContainer.Controls[3].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    980,
                    18,
                    true});
            @__w.Write("\r\n    </div>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // This span stays open when the method returns. It is closed by the End call in
            // __Render__control1 that follows the form's RenderControl call.
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    998,
                    7,
                    false});
        }
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(edittab_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state and event validation both off, control values on a post come only
            // from the posted form fields.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is initialized before any child control is created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // Replaces default child rendering for the page with __Render__control1, which decides
            // whether the form appears at all.
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/EditTab.aspx",
                    262,
                    26,
                    false});
            // The form renders only on the first request. On a postback the page writes just one
            // empty tracing span: a Begin at the top and the End below, with no markup between
            // them.
            if ((this.IsPostBack == false)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                // Tracing walk-through for the non-postback case: Begin at the top, End here, the
                // form delegate's own End/Begin pairs, its final open Begin, which the next End
                // closes, and then this block's last Begin, which the End after the if closes.
                parameterContainer.Controls[0].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/EditTab.aspx",
                        1005,
                        8,
                        true});
                @__w.Write("\r\n\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/EditTab.aspx",
                        1013,
                        7,
                        false});
            }
            // Closes whichever span is still open, for both the postback and the non-postback
            // path.
            this.__PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }
        
        [DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page at the string resource cached by the constructor. The pointer is set
            // before the tree is built and its controls are created.
            this.SetStringResourcePointer(edittab_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(edittab_aspx.@__fileDependencies);
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed per-type value, like the one in hoverasset_aspx.
            return 1081716796;
        }
        
        [DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            // Delegates to the base page. The request lifecycle, including FrameworkInitialize and
            // rendering, runs from there.
            base.ProcessRequest(context);
        }
    }
}
