/*
 * Serves an HTML fragment that lists asset types, each with an icon, a link to a device report for
 * that type and a total count, followed by a config link for users who hold the main page
 * configuration permission. The constructor fills shared static state once per process: the string
 * resource and the wrapped file dependencies that FrameworkInitialize later hands to the page.
 * FrameworkInitialize sets the page options and installs __Render__control1 as the render
 * delegate, so that one method writes the whole body at render time instead of child controls
 * doing it. Rendering checks the reports permission, reads a cached table and writes one table row
 * for each data row.
 */
#pragma warning disable 1591

namespace ASP
{
    
    using System;
    using System.Data;
    using System.Web;
    
    
    /// <summary>
    ///widgets_assetoverview_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_assetoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true after the first instance stores the string resource and file dependencies,
        /// so later instances skip that work. These three statics are shared by every request this
        /// class handles.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_assetoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/AssetOverview.aspx";
            if ((widgets_assetoverview_aspx.__initialized == false)) {
                widgets_assetoverview_aspx.__stringResource = this.ReadStringResource();
                // Only this page's own path is listed as a dependency. The wrapped result is
                // stored so that FrameworkInitialize can pass it to AddWrappedFileDependencies on
                // each instance.
                string[] __fileDependencies = new string[1];
                __fileDependencies[0] = "~/Widgets/AssetOverview.aspx";
                widgets_assetoverview_aspx.__fileDependencies = GetWrappedFileDependencies(__fileDependencies);
                widgets_assetoverview_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets a request run for about 347 days. This
            // line sits outside the one-time block, so it runs for every instance.
            this.Server.ScriptTimeout = 30000000;
        }
        
        
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                // This is a direct cast, so if the context's profile is not a DefaultProfile it
                // throws InvalidCastException rather than returning null.
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        ///SupportAutoEvents 
        ///</summary>
        protected override bool SupportAutoEvents {
            get {
                // Returning false turns off the automatic by-name wiring of handlers such as
                // Page_Load. The page's work is done in the render delegate instead.
                return false;
            }
        }

        protected global_asax ApplicationInstance {
            get {
                // This is a direct cast, so it throws if the running application instance is not a
                // global_asax.
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_assetoverview_aspx __ctrl) {
            // The output is UTF-8 HTML. View state and event validation are turned off because the
            // fragment writes no form and no server controls.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Registers __Render__control1 so that rendering the page writes all output through
            // it. Without this line the page would emit no body.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 15 "..\\..\\Widgets\\AssetOverview.aspx"
          
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

			// Runs before any markup is written, so the reports permission check happens ahead of
			// any output.
			GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.GoToReports);
			
			// The loop below reads Rows from this result, so it must not be null. Each row must
			// have Assettypeicon10, AssetTypename, AssetType and Total columns, or the DataRow
			// indexers throw.
			var table1 = GARTATRO.DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview");
            

            
            #line default
            #line hidden
            __w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table  class=\"widget2table\"  width=\"100%\" b" +
                    "order=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        ");
            
            #line 27 "..\\..\\Widgets\\AssetOverview.aspx"
         // An empty table still produces the table element with no rows, and the config check
         // after it still runs.
         foreach (DataRow row in table1.Rows)
             { 
            
            #line default
            #line hidden
            __w.Write("\r\n            <tr>\r\n                <td width=\"15\" align=\"left\" ><img src=\"");
            
            #line 30 "..\\..\\Widgets\\AssetOverview.aspx"
                                               // The icon path is the path prefix, then images/,
                                               // then the HTML-encoded icon value.
                                               __w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            __w.Write("images/");
            
            #line 30 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                              __w.Write(HttpUtility.HtmlEncode(row["Assettypeicon10"]));

            
            #line default
            #line hidden
            __w.Write("\" width=\"10\" height=\"10\" hspace=\"2\" /></td>\r\n                <td align=\"left\" ><" +
                    "a href=\"");
            
            #line 31 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                                __w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            // The &amp; is the HTML-escaped separator inside the href attribute. The browser
            // decodes it to & so that det, title and @devicetype arrive as separate query
            // parameters.
            __w.Write("Report/report.aspx?det=Web50getdevicebytype&amp;title=All+");
            
            #line 31 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                                                                                                                                                      // The type name is written twice with different
                                                                                                                                                                                                      // encodings. Here it is URL-encoded for the title
                                                                                                                                                                                                      // value: Desktop PC becomes Desktop+PC, which gives
                                                                                                                                                                                                      // title=All+Desktop+PC+items. Below it is
                                                                                                                                                                                                      // HTML-encoded as the visible link text.
                                                                                                                                                                                                      __w.Write(HttpUtility.UrlEncode(row["AssetTypename"].ToString()));

            
            #line default
            #line hidden
            __w.Write("+items&amp;@devicetype=");
            
            #line 31 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                                                                                                                                                                                                                  __w.Write(HttpUtility.HtmlEncode(row["AssetType"]));

            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 31 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                                                                                                                                                                                                                                                      __w.Write(HttpUtility.HtmlEncode(row["AssetTypename"]));

            
            #line default
            #line hidden
            __w.Write("</a></td>\r\n                <td align=\"right\" width=\"50\" >");
            
            #line 32 "..\\..\\Widgets\\AssetOverview.aspx"
                                          __w.Write(HttpUtility.HtmlEncode(row["Total"]));

            
            #line default
            #line hidden
            __w.Write("</td>\r\n            </tr>\r\n        ");
            
            #line 34 "..\\..\\Widgets\\AssetOverview.aspx"
         }
            
            #line default
            #line hidden
            __w.Write("\r\n    </table>\r\n    ");
            
            #line 37 "..\\..\\Widgets\\AssetOverview.aspx"
     // Calls Current() again. Only users with the main page configuration permission get the link
     // to the asset mapping settings.
     if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.MainPageConfiguration))
                    {
            
            #line default
            #line hidden
            __w.Write("<div style=\"float:right\"><a href=\"");
            
            #line 38 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                          __w.Write(GARTATRO.General.PathPrefix());

            
            #line default
            #line hidden
            __w.Write("Configuration/AssetMapping/\" class=\"sml\">config</a></div>");
            
            #line 38 "..\\..\\Widgets\\AssetOverview.aspx"
                                                                                                                                                  } 
            
            #line default
            #line hidden
            __w.Write("\r\n</div>");
            
            #line 40 "..\\..\\Widgets\\AssetOverview.aspx"
            
            
            #line default
            #line hidden
        }
        
        #region Inspector generated code
        /// <summary>
        /// Type.GetType is told not to throw, so if the tracing assembly cannot be loaded it
        /// returns null and this method returns null as well. If the type does load, GetMethod can
        /// still return null when no public method has that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Load PageInspector's runtime assembly and find the specified helper method.
            // Because the runtime code can change from version to version we cannot make a direct assembly reference to it.
            Type helperClass = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                                            "Microsoft.VisualStudio.Web.PageInspector.Tracing, " +
                                            "Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false /*throwOnError*/, false /*ignoreCase*/);
            if (helperClass != null) {
                return helperClass.GetMethod(helperName);
            }
            return null;
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // Only call TraceHelpers.BeginRenderTracing if the method was successfully loaded.
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // Only call TraceHelpers.ExecuteEndTagHelper if the method was successfully loaded.
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Both helpers are looked up once, during static initialization. A null result makes the
        /// matching tracing wrapper do nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        #endregion
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The steps run in this order: base set-up, then the shared string resource from the
            // constructor is attached, the render delegate is installed by __BuildControlTree, and
            // the file dependencies stored by the constructor are added.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            // Turns on request validation, so later reads of form, query string or cookie values
            // that hold dangerous-looking input throw HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type, the same for every instance.
            return 1654595560;
        }
        
        /// <summary>
        ///ProcessRequest 
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing of its own. Page.ProcessRequest runs the page life cycle, which
            // includes FrameworkInitialize and the render delegate.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
