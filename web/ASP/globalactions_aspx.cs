/*
 * Handles one request type. When the request value "action" equals "shortcutinfo", it writes an
 * HTML fragment listing keyboard shortcuts; for any other or missing value the render method
 * writes nothing. The fragment starts with static markup taken from the page's string resource. It
 * then adds a translated heading and a Key/Purpose table filled from the cached shortcut
 * collection, a fixed Ctrl + Enter row, and two translated footnotes matching the * and **
 * markers. The class inherits GlobalActions, whose Page_Load forwards to
 * GARTATRO.WS.GlobalActions.Load, and static fields cache the string resource, file dependencies
 * and tracing methods once per type.
 */
namespace ASP {
    using System;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class globalactions_aspx : global::GlobalActions, System.Web.IHttpHandler {

        /// <summary>
        /// Shared per type. It becomes true only after both caches below are filled, so only
        /// constructions that find it false read the resource and build the dependency list.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// The string resource read once here. FrameworkInitialize points each instance at it, and
        /// WriteUTF8ResourceString in the render method reads static markup from it.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Dependencies covering both the markup file and its code-behind, added to every instance
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the app-relative path and script timeout on every instance, and fills the static
        /// caches only while __initialized is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public @globalactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/GlobalActions.aspx";
            if ((globalactions_aspx.@__initialized == false)) {
                globalactions_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/GlobalActions.aspx";
                dependencies[1] = "~/GlobalActions.aspx.cs";
                globalactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                globalactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is reapplied for each instance.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Adds no child controls. It only sets page options and installs the render delegate, so
        /// the render method writes all output directly to the writer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(globalactions_aspx @__ctrl) {
            
            #line 1 "X:\GlobalActions.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "X:\GlobalActions.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\GlobalActions.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "X:\GlobalActions.aspx"
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 1 "X:\GlobalActions.aspx"
            // After this call, page rendering goes to __Render__control1 instead of the default
            // child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Writes the shortcut-info fragment, or nothing. Example: with action=shortcutinfo from a
        /// non-agent, the output is the resource markup, the heading, header cells, one row per
        /// cached shortcut except IDs 3 and 10, the Ctrl + Enter row and both footnotes. With no
        /// action value, only the opening Begin and closing End trace calls run.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "X:\GlobalActions.aspx"
            
        #line default
        #line hidden
            
            #line 36 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        387, 
                        49, 
                        false});
            
            #line default
            #line hidden
            
            #line 36 "X:\GlobalActions.aspx"
            
            // The Request indexer searches query string, form, cookies and server variables and
            // returns null when the name is absent. The == comparison is ordinal and
            // case-sensitive, so "ShortcutInfo" or a missing value skips the whole block.
            if (Request["action"] == "shortcutinfo")
            {
            	
            
            #line default
            #line hidden
            
            #line 36 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        436, 
                        302, 
                        true});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            // Writes a fixed block of static markup taken from the page's string resource. It
            // works only because FrameworkInitialize set the resource pointer before rendering.
            this.WriteUTF8ResourceString(@__w, 986, 302, true);
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        738, 
                        34, 
                        false});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 // Tr.Do supplies the translated heading text, which sits between static markup
            	 // written just before and after it.
            	 @__w.Write(GARTATRO.Tr.Do("Keyboard shortcuts"));
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        772, 
                        117, 
                        true});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 // Ends the heading, then opens the table and its header row. The markup is split
            	 // across separate writes, so tags opened here are closed by later calls and must
            	 // be kept matched when editing.
            	 @__w.Write(":</b><br class=\"clear\"/>\r\n        <table class=\"configtable\" style=\"marg" +
                    "in-left: 50px;\">\r\n            <thead><tr><th>");
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        889, 
                        19, 
                        false});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 // Header label for the key column, translated through Tr.Do.
            	 @__w.Write(GARTATRO.Tr.Do("Key"));
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        908, 
                        9, 
                        true});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 @__w.Write("</th><th>");
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        917, 
                        23, 
                        false});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 // Header label for the purpose column, translated the same way.
            	 @__w.Write(GARTATRO.Tr.Do("Purpose"));
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        940, 
                        57, 
                        true});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            	 // Closes the header and opens tbody; each shortcut row written inside the loop
            	 // below lands here.
            	 @__w.Write("</th></tr></thead>\r\n            <tbody>\r\n                ");
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 38 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        997, 
                        339, 
                        false});
            
            #line default
            #line hidden
            
            #line 40 "X:\GlobalActions.aspx"
            	
                // The whole loop runs inside a lock on the HDShortcuts cache entry, so other code
                // locking the same object waits until every row has been written. A null cache
                // entry would make the lock statement throw ArgumentNullException.
                lock (GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.HDShortcuts))
                {
                    // Rows come from the Values of the collection returned by
                    // GetClonedCachedShortcuts, in the order that collection enumerates them.
                    foreach (GARTATRO.Models.HDShortcut shortcut in GARTATRO.Controllers.HDShortcutController.GetClonedCachedShortcuts().Values)
                    {
                        // Shortcuts 3 and 10 appear only for agents. For a non-agent, continue
                        // skips the row before any of its markup is written, so that user sees
                        // neither row at all.
                        if (shortcut.ShortcutID == 3 || shortcut.ShortcutID == 10)
                        {
                            // User.Current() is called again each time the loop meets ID 3 or 10,
                            // not once for the whole list.
                            if (!GARTATRO.User.Current().IsAgent())
                                continue;
                        }
                        
            
            #line default
            #line hidden
            
            #line 40 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1336, 
                        62, 
                        true});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            // Starts a row whose first cell is centred and holds the key.
            @__w.Write("\r\n                        <tr><td style=\"text-align: center;\">");
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1398, 
                        19, 
                        false});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            // The key is written as it stands from the shortcut object.
            @__w.Write( shortcut.Key );
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1417, 
                        9, 
                        true});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            @__w.Write("</td><td>");
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1426, 
                        38, 
                        false});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            // The effect text is HTML-encoded, so characters such as < or & in a translation show
            // as text rather than markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode( shortcut.GetEffectTranslation() ));
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1464, 
                        64, 
                        false});
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            
                            // IDs 9 and 10 get the " *" marker that points to the first footnote.
                            // Together with the agent check above, an agent sees both rows marked,
                            // while a non-agent sees only row 9 marked.
                            if (shortcut.ShortcutID == 9 || shortcut.ShortcutID == 10)
                            {
                            	
            
            #line default
            #line hidden
            
            #line 54 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1528, 
                        2, 
                        true});
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            @__w.Write(" *");
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1530, 
                        6, 
                        false});
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            }
            
            #line default
            #line hidden
            
            #line 56 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 58 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1536, 
                        32, 
                        true});
            
            #line default
            #line hidden
            
            #line 58 "X:\GlobalActions.aspx"
            // Closes the row. The braces that follow end first the foreach and then the lock.
            @__w.Write("</td></tr>\r\n                    ");
            
            #line default
            #line hidden
            
            #line 58 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 58 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1568, 
                        49, 
                        false});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            }
                    }
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            // Runs after the lock is released, so the remaining output no longer holds the cache
            // entry.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1617, 
                        75, 
                        true});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 // A fixed Ctrl + Enter row is always added after the cached rows, whatever the
            	 // cache contains.
            	 @__w.Write("\r\n                <tr><td style=\"text-align: center;\">Ctrl + Enter" +
                    "</td><td>");
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1692, 
                        25, 
                        false});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 @__w.Write(GARTATRO.Tr.Do("Send note"));
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1717, 
                        157, 
                        true});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 // The " **" marker links the Ctrl + Enter row to the second footnote. This write
            	 // then closes the table and opens the first footnote line, which ends with "* ".
            	 @__w.Write(" **</td></tr>\r\n            </tbody>\r\n        </table>\r\n        <b" +
                    "r class=\"clear\"/>\r\n        <br />\r\n        <i style=\"font-size: 11px; ma" +
                    "rgin-left: 50px;\">* ");
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1874, 
                        47, 
                        false});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 // Translated text of the first footnote, explaining the single-asterisk rows.
            	 @__w.Write(GARTATRO.Tr.Do("Only work on single ticket page"));
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        1921, 
                        79, 
                        true});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 @__w.Write("</i>\r\n        <br/>\r\n        <i style=\"font-size: 11px; margin-le" +
                    "ft: 50px;\">** ");
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        2000, 
                        64, 
                        false});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            	 // Translated text of the second footnote, explaining the double-asterisk row.
            	 @__w.Write(GARTATRO.Tr.Do("Only works on single ticket and new ticket pages"));
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        2064, 
                        19, 
                        true});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            // Closes the last footnote and the form, ending the fragment's markup.
            @__w.Write("</i>\r\n    </form>\r\n");
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w, 
                        "/GlobalActions.aspx", 
                        2083, 
                        7, 
                        false});
            
            #line default
            #line hidden
            
            #line 60 "X:\GlobalActions.aspx"
            
            }
            
            #line default
            #line hidden
            
            #line 1 "X:\GlobalActions.aspx"
            // This End trace runs on both paths. If the action did not match, it pairs with the
            // Begin before the if; if it did, it pairs with the Begin just before the closing
            // brace.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line default
            #line hidden
        }
        /// <summary>
        /// Same lookup as on the other pages: a null type or unknown method name gives null, which
        /// turns the tracing wrappers below into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (!(helperType is null))
            {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Calls the static helper only when it was found. This class uses only Begin and End
        /// tracing.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (!(__PageInspector_BeginRenderTracingMethod is null))
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (!(__PageInspector_EndRenderTracingMethod is null))
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Each lookup runs once when the type is initialised and is then shared by all instances.
        /// </summary>
        private static readonly System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static readonly System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// The string resource pointer must be set before rendering, because
        /// WriteUTF8ResourceString in the render method reads from it. The control tree is built
        /// next, then the file dependencies are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(globalactions_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(globalactions_aspx.@__fileDependencies);
        }

        /// <summary>
        /// Fixed hash for this page type, the same for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 152256275;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
