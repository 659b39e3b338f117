/*
 * Serves the news widget fragment. It writes a small script that retitles the hosting tab in the
 * top window, then either a table of enabled news items or a translated no-news message, then a
 * config link for users with the main page configuration permission. The constructor fills shared
 * statics once, and FrameworkInitialize attaches them and installs __Render__control1, which
 * writes the whole body at render time. News comes from GetClonedCachedNews and is filtered to
 * enabled items. Each item's text is translated to the current user's language and sanitized
 * before it is written.
 */
#pragma warning disable 1591

namespace ASP
{
    
    using System;
    using System.Linq;
    using System.Web;
    
    
    /// <summary>
    ///widgets_helpdesknews_aspx 的类。
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_helpdesknews_aspx : global::GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time fill of the two statics below. Every instance checks it in the
        /// constructor.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        private static object __fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_helpdesknews_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/HelpdeskNews.aspx";
            if ((widgets_helpdesknews_aspx.__initialized == false)) {
                widgets_helpdesknews_aspx.__stringResource = base.ReadStringResource();
                string[] __fileDependencies = new string[1];
                __fileDependencies[0] = "~/Widgets/HelpdeskNews.aspx";
                widgets_helpdesknews_aspx.__fileDependencies = base.GetWrappedFileDependencies(__fileDependencies);
                widgets_helpdesknews_aspx.__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 is about 347 days. It is set for each
            // instance, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }

        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected global_asax ApplicationInstance {
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_helpdesknews_aspx __ctrl) {
            // No ContentType is set here, so the response keeps its default content type.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

// On document ready, the script sets the text of the element whose id is WTitle plus TabControlID,
// looked up in window.top.document, so the title it changes lives in the top-level window. For
// example, a TabControlID of 3 targets #WTitle3.
__w.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n        $(\'#" +
                    "WTitle");

__w.Write(
#line 9 "..\\..\\Widgets\\HelpdeskNews.aspx"
                              TabControlID

#line default
#line hidden
);

__w.Write("\', window.top.document).text(\'");

// JavaScript encoding is used because the translated word lands inside a single-quoted script
// string.
__w.Write(
#line 9 "..\\..\\Widgets\\HelpdeskNews.aspx"
                                         GARTATRO.Tr.Do("News", GARTATRO.Tr.TranslationEncoding.JavaScript)

#line default
#line hidden
);

__w.Write("\');\r\n    });\r\n    \r\n</script>\r\n<div class=\"dragbox-content\">\r\n    ");

	

    // Keeps only the entries whose Value.Enabled is true and rebuilds a dictionary with the same
    // keys. ToDictionary throws ArgumentException if two entries share a key.
    var news =
        GARTATRO.Controllers.NewsController.GetClonedCachedNews().AsEnumerable().Where(row => row.Value.Enabled)
            .ToDictionary(row => row.Key, row => row.Value);
    // One or more enabled items selects the scrolling table. Zero selects the "No news" message
    // instead.
    if (news.Values.Count > 0)
    {
        
__w.Write("\r\n        <div id=\"news\" style=\"overflow: auto; line-height: normal;\">\r\n            <div" +
                        ">\r\n                <table>\r\n                    <tbody>\r\n                       " +
                        " ");

foreach (var item in news.Values)
                    {

__w.Write("\r\n                                <tr>\r\n                                    <td valign=\"t" +
                            "op\">\r\n                                        ");
// Items of type 5 get an empty first cell. Every other item gets the path prefix plus images/p,
// the encoded type and .png, so type 2 gives images/p2.png.
if (item.Type != 5) { 
__w.Write("\r\n                                            <img alt=\"\" src=\"");

__w.Write(
#line 27 "..\\..\\Widgets\\HelpdeskNews.aspx"
                                                      GARTATRO.General.PathPrefix()

#line default
#line hidden
);

__w.Write("images/p");

__w.Write(
#line 27 "..\\..\\Widgets\\HelpdeskNews.aspx"
                                                      HttpUtility.HtmlEncode(item.Type)

#line default
#line hidden
);

__w.Write(".png\"/>\r\n                                        ");
}
__w.Write("\r\n                                    </td>\r\n                                    <td wi" +
                            "dth=\"100%\">");

// Written without HtmlEncode so that the item's markup renders. The text is the translation for
// the current user's Lang, passed through SanitizeHtml first.
__w.Write(
#line 30 "..\\..\\Widgets\\HelpdeskNews.aspx"
                                                                 Vereyon.Web.HtmlSanitizer.SanitizeHtml(item.GetTextTranslation(GARTATRO.User.Current().Lang))

#line default
#line hidden
);

__w.Write("</td>\r\n                                </tr>\r\n                        ");
}

__w.Write("\r\n                    </tbody>\r\n                </table>\r\n            </div>\r\n        </" +
                        "div>  \r\n    ");

    }
    else
    {
        
__w.Write("\r\n        <p>");

// Writes the HTML-encoded translation, followed by a literal full stop.
__w.Write(
#line 40 "..\\..\\Widgets\\HelpdeskNews.aspx"
                   GARTATRO.Tr.Do("No news", GARTATRO.Tr.TranslationEncoding.Html)

#line default
#line hidden
);

__w.Write(".</p>\r\n    ");

    }
    
    // Users with the main page configuration permission get a link to the main page settings.
    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.MainPageConfiguration))
    {
        
__w.Write("\r\n        <div style=\"float: right\">\r\n            <a class=\"sml\" href=\"");

__w.Write(
#line 45 "..\\..\\Widgets\\HelpdeskNews.aspx"
                         GARTATRO.General.PathPrefix()

#line default
#line hidden
);

__w.Write("configuration/MainPage\">config</a>\r\n        </div>\r\n    ");

    }

__w.Write("\r\n</div>");

        }
        
        #region Inspector generated code
        /// <summary>
        /// Returns null when the tracing type cannot be loaded, because Type.GetType is told not to
        /// throw. That null later turns the tracing wrappers into no-ops.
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

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        #endregion

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base set-up runs first. Then the static string resource is attached, the render
            // delegate is installed, the dependencies are added, and request validation is turned
            // on for later reads of form, query string and cookie values.
            base.FrameworkInitialize();
            SetStringResourcePointer(__stringResource, 0);
            this.__BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        ///GetTypeHashCode 
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type, independent of the instance.
            return -2139407452;
        }
        
        /// <summary>
        ///ProcessRequest 
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Adds nothing of its own. The base class's ProcessRequest handles the request.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
