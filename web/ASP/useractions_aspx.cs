/*
 * Builds a page with two forms and renders at most one of them, chosen by the "action" request
 * value on a non-postback request. The value "deleteuser" shows a confirmation form. "imgupload"
 * shows a multipart image upload form with a file input and a hidden Upload button. "logout"
 * abandons the session and writes nothing. The build methods create the controls, store them in
 * the fields declared by the UserActions base class, and register them through tracing data. The
 * render delegates then render children by position, so their order of addition matters.
 * Permission checks and loading run in the base class's Page_Load.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class useractions_aspx : global::UserActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup of the resource and dependencies, and is shared across
        /// all instances.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// The string resource block. The upload form's render method reads its first 414 bytes.
        /// </summary>
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public useractions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/UserActions.aspx";
            if ((ASP.useractions_aspx.__initialized == false)) {
                ASP.useractions_aspx.__stringResource = this.ReadStringResource();
                // Two dependencies, the markup file and its code file, are tracked for this page.
                dependencies = new string[2];
                dependencies[0] = "~/UserActions.aspx";
                dependencies[1] = "~/UserActions.aspx.cs";
                ASP.useractions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.useractions_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            System.Diagnostics.Debug.Assert(((@__ctrl == null) == false), "Failed to create instance of a LiteralControl.");
            @__ctrl.Text = "\n        <p>Are you sure you want to delete this user?</p> \n    ";
            LiteralControl __etcontrol_arg1 = @__ctrl;
            object[] __traceArguments = new object[] {
                    ((object)(__etcontrol_arg1)),
                    "/UserActions.aspx",
                    368,
                    64,
                    true};
            // Registers the literal with its markup position, offset 368 and length 64, when the
            // tracing helper is present.
            this.__PageInspector_SetTraceData(__traceArguments);
            return @__ctrl;
        }
        /// <summary>
        /// Resolved once through reflection and stays null when the helper is unavailable. All
        /// three tracing fields work the same way.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing helper type gives null. A
        /// missing method name also gives null.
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
        /// Attaches position data to a control. It is called by every control build method here and
        /// skipped when the lookup failed.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.useractions_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.useractions_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.useractions_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.useractions_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.useractions_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.useractions_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmDeleteUser() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            System.Diagnostics.Debug.Assert(((@__ctrl == null) == false), "Failed to create instance of a HtmlForm.");
            this.frmDeleteUser = @__ctrl;
            @__ctrl.ID = "frmDeleteUser";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.LiteralControl @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            HtmlForm __etcontrol_arg1 = @__ctrl;
            object[] __traceArguments = new object[] {
                    ((object)(__etcontrol_arg1)),
                    "/UserActions.aspx",
                    305,
                    134,
                    false};
            this.__PageInspector_SetTraceData(__traceArguments);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            System.Diagnostics.Debug.Assert(((@__ctrl == null) == false), "Failed to create instance of a FileUpload.");
            this.FileText = @__ctrl;
            // The skin is applied before the ID and attributes are set, so those explicit values
            // are set after it.
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "FileText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "FileText");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("accept", ".jpg, .gif, .bmp, .png");
            FileUpload __etcontrol_arg1 = @__ctrl;
            object[] __traceArguments = new object[] {
                    ((object)(__etcontrol_arg1)),
                    "/UserActions.aspx",
                    1079,
                    120,
                    false};
            this.__PageInspector_SetTraceData(__traceArguments);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            System.Diagnostics.Debug.Assert(((@__ctrl == null) == false), "Failed to create instance of a Button.");
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(((System.Web.UI.Page)(this)));
            @__ctrl.ID = "btnOK";
            @__ctrl.Text = "Upload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "btn");
            Button __etcontrol_arg1 = @__ctrl;
            object[] __traceArguments = new object[] {
                    ((object)(__etcontrol_arg1)),
                    "/UserActions.aspx",
                    1402,
                    65,
                    false};
            this.__PageInspector_SetTraceData(__traceArguments);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmUploadImg() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            System.Diagnostics.Debug.Assert(((@__ctrl == null) == false), "Failed to create instance of a HtmlForm.");
            this.frmUploadImg = @__ctrl;
            @__ctrl.ID = "frmUploadImg";
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmUploadImg";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height: 100px;");
            System.Web.UI.WebControls.FileUpload @__ctrl1 = this.@__BuildControlFileText();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.Button @__ctrl2 = this.@__BuildControlbtnOK();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The form's children are written only by __RenderfrmUploadImg, which places them
            // inside surrounding markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmUploadImg));
            HtmlForm __etcontrol_arg1 = @__ctrl;
            object[] __traceArguments = new object[] {
                    ((object)(__etcontrol_arg1)),
                    "/UserActions.aspx",
                    516,
                    149,
                    false};
            this.__PageInspector_SetTraceData(__traceArguments);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body in this order: 414 resource bytes, the file input, an error span,
        /// the button inside a hidden div, and a hidden loading block. parameterContainer is the
        /// form, so its Controls indexes follow the order in which the children were added.
        /// </summary>
        private void @__RenderfrmUploadImg(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        665,
                        414,
                        true});
            // Offset 0 and length 414 cover markup span 665 to 1079, where the file input begins.
            this.WriteUTF8ResourceString(@__w, 0, 414, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[0] is the FileText input because it was added to the form first.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1199,
                        97,
                        true});
            @__w.Write("</td>\n" +
                    "           \n" +
                    "             </tr>\n" +
                    "        </table>\n" +
                    "        \n" +
                    "        <span style=\"color: red;\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1296,
                        41,
                        false});
            // The "error" request value is HTML-encoded before it is written into the red span.
            // When the value is missing, the span is written with nothing between its tags.
            @__w.Write(this.Server.HtmlEncode(this.Request["error"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1337,
                        65,
                        true});
            @__w.Write("</span>\n" +
                    "   \n" +
                    "        <div style=\"visibility: hidden\">\n" +
                    "            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Controls[1] is btnOK. It is rendered inside a div with visibility hidden.
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1467,
                        138,
                        true});
            @__w.Write("\n" +
                    "        </div>\n" +
                    "\n" +
                    "        <div style=\"visibility:hidden; text-align: center; vertical-align: central\" id=\"loading" +
                    "\" >\n" +
                    "            <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1605,
                        26,
                        false});
            // The prefix starts the loading.gif path that the next literal completes.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1631,
                        185,
                        true});
            @__w.Write("images/loading.gif\" />\n" +
                    "            <br class=\"clear\"/>\n" +
                    "            <span style=\"font-family:Arial, Helvetica, sans-serif;font-size: 12px;\">" +
                    "Processing File ...</span>\n" +
                    "        </div>\n" +
                    "    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        1816,
                        7,
                        false});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.useractions_aspx @__ctrl) {
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlfrmDeleteUser();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlfrmUploadImg();
            @__parser.AddParsedSubObject(@__ctrl2);
            // Replaces default child rendering, so neither form is written unless the render
            // method selects it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Checks the actions in order: deleteuser, imgupload, logout. Each requires a non-postback
        /// request, and the comparison is exact and case-sensitive. For example, a GET with
        /// action=imgupload renders the upload form, while action=ImgUpload, a missing action, or
        /// any postback renders neither form.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/UserActions.aspx",
                        240,
                        60,
                        false});
            if (((this.IsPostBack == false) 
                        && (this.Request["action"] == "deleteuser"))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                // Controls[0] is frmDeleteUser, the first form added in the tree build.
                parameterContainer.Controls[0].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/UserActions.aspx",
                            439,
                            1,
                            true});
                @__w.Write("\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/UserActions.aspx",
                            440,
                            69,
                            false});
            }
            else {
                if (((this.IsPostBack == false) 
                            && (this.Request["action"] == "imgupload"))) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    // Controls[1] is frmUploadImg. Its own render delegate writes the input, the
                    // error span and the hidden button.
                    parameterContainer.Controls[1].RenderControl(@__w);
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/UserActions.aspx",
                                1823,
                                10,
                                true});
                    @__w.Write("\n    \n    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/UserActions.aspx",
                                1833,
                                103,
                                false});
                }
                else {
                    if (((this.IsPostBack == false) 
                                && (this.Request["action"] == "logout"))) {
                        // The logout branch writes no form markup. It only abandons the current
                        // session.
                        this.Session.Abandon();
                    }
                }
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.useractions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.useractions_aspx.@__fileDependencies);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed constant returned for this page type.
            return -833558835;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request to the base pipeline, which runs the base class's Page_Load
            // before rendering.
            base.ProcessRequest(context);
        }
    }
}
