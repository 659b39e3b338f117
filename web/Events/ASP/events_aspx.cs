/*
 * Renders the events page for one asset inside a master-page layout. The head slot gets a script
 * that reloads the page when the source dropdown changes. The detail slot gets that dropdown,
 * Previous and Next paging links, and a table of event rows grouped by day. FrameworkInitialize
 * points the page at the shared string resource, builds the control tree and adds file
 * dependencies; the two content templates attach render delegates that write the markup at render
 * time, reading start, reclength, recsource and DsEvents from the base class events and AssetID
 * from the request. Each write is wrapped in optional tracing calls that do nothing when the
 * tracing helper type cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Page handler for ~/events.aspx; it derives from events, so the fields the render methods
    /// read (start, reclength, recsource, DsEvents, source) belong to that base class.
    /// IRequiresSessionState makes ASP.NET load read-write session state before the request runs.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class events_aspx : events, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run so that the string resource and dependency list are
        /// built once and shared by every later instance of the page.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Page-wide string resource read once in the constructor and handed to
        /// SetStringResourcePointer in FrameworkInitialize; WriteUTF8ResourceString in the row loop
        /// reads its literal markup from here.
        /// </summary>
        private static object __stringResource;
        
        /// <summary>
        /// Wrapped form of the six virtual paths built in the constructor and attached to each
        /// instance in FrameworkInitialize.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance, fills the shared statics only on the first
        /// construction, and sets the script timeout for the current request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public events_aspx() {
            // Assigned before anything else so that path-relative framework calls made later on
            // this instance resolve against ~/events.aspx.
            this.AppRelativeVirtualPath = "~/events.aspx";
            // Only the first instance enters this block; later instances skip the resource read
            // and dependency wrapping and reuse the values already stored in the static fields.
            if ((global::ASP.events_aspx.__initialized == false)) {
                // Must run before FrameworkInitialize on any instance, because FrameworkInitialize
                // hands this value to SetStringResourcePointer and the row renderer reads byte
                // ranges out of it.
                global::ASP.events_aspx.__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[6];
                dependencies[0] = "~/events.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/events.aspx.cs";
                // The six entries cover the page, both master pages and their code files, and the
                // page's code file, so the page is tied to all of them as file dependencies.
                global::ASP.events_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both statics are filled, so the guard above is only closed once
                // the shared state it protects has been assigned.
                global::ASP.events_aspx.__initialized = true;
            }
            // Sits outside the first-run guard, so every request raises Server.ScriptTimeout,
            // which ASP.NET counts in seconds and applies only when debug compilation is off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Build method for the "assethead" content template: it adds no child controls and only
        /// installs __RenderContent1 as the container's render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // With a render delegate set, the container renders by calling __RenderContent1 in
            // place of walking its child list.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        /// <summary>
        /// Writes an inline jQuery handler bound at document level to change events on any element
        /// with class "drp", which is the CssClass given to the source dropdown in
        /// __BuildControlsource. When the selected value is not "All sources" it navigates to
        /// events.aspx with AssetID and source; otherwise it navigates with AssetID only. Example:
        /// prefix "/app/", AssetID 42 and value "Disk" yield
        /// "/app/events.aspx?AssetID=42&amp;source=Disk".
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each Begin/End pair wraps one write and passes its arguments to the tracing helper
            // without using them; both calls do nothing when the helper method was not found.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        379,
                        165,
                        true});
            // Opens the script block and the first string literal of the navigation URL; the
            // writes after it supply the prefix, page name and asset number that complete that
            // literal.
            __w.Write("\r\n    <script type=\"text/javascript\">\r\n\r\n        $(document).on(\"change\"," +
                    "\".drp\", function (event) {\r\n\r\n        if($(this).val() != \"All sources\") w" +
                    "indow.location = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        544,
                        26,
                        false});
            // GARTATRO.General.PathPrefix supplies the leading part of the URL, so the script
            // navigates to the same prefixed location the image paths below use.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        570,
                        20,
                        true});
            __w.Write("events.aspx?AssetID=");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        590,
                        35,
                        false});
            // Parsing AssetID as int means only a number reaches the script text; a missing value
            // makes int.Parse throw ArgumentNullException and a non-numeric one throws
            // FormatException, so rendering stops.
            __w.Write(int.Parse(base.Request["AssetID"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        625,
                        60,
                        true});
            // Appends the dropdown value in the script and closes the first branch; the else
            // branch rebuilds the same URL without the source parameter.
            __w.Write("&source=\" + $(this).val();\r\n        else window.location = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        685,
                        26,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        711,
                        20,
                        true});
            __w.Write("events.aspx?AssetID=");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        731,
                        35,
                        false});
            // Parsed the same way as above, so both branches of the script carry the same numeric
            // AssetID.
            __w.Write(int.Parse(base.Request["AssetID"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        766,
                        40,
                        true});
            // Closes the change handler and the script block.
            __w.Write("\";\r\n\r\n\r\n        });\r\n\r\n    </script>\r\n\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Looks up a static tracing method by name on the Page Inspector TraceHelpers type and
        /// returns null when that type cannot be loaded.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Type.GetType with throwOnError false returns null rather than throwing when the
            // assembly or type is absent, and ignoreCase false requires an exact name match.
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            // When the type is found but has no public method with helperName, GetMethod itself
            // returns null, so the caller receives null either way.
            if ((helpersType != null)) {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards to the BeginRenderTracing helper when it was found; the null check makes
        /// tracing optional, so rendering behaves the same with or without the tracing assembly.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.events_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                // Invoked with a null target because the helper is a static method; the parameters
                // array is passed through unchanged.
                global::ASP.events_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the trace span opened by the matching Begin call; like Begin, it does nothing
        /// when the helper was not loaded.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.events_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.events_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Creates the "source" DropDownList, stores it in the inherited source field and styles it
        /// for the change handler written by __RenderContent1; no items are added here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList __BuildControlsource() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            // The control is stored in the base-class field before the rest of its setup, so code
            // in the base class that reads source works with this same instance.
            this.source = @__ctrl;
            @__ctrl.TemplateControl = this;
            // Applied before the ID is set, so any theme skin for DropDownList is taken from this
            // page.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "source";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "source");
            // The "drp" class is the selector the head script binds its change handler to;
            // renaming it here without changing the script breaks the reload on selection.
            @__ctrl.CssClass = "drp";
            // Attaches trace data to the new control when the SetTraceData helper is present; the
            // extra arguments are passed through unused by this page.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        1076,
                        93,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Forwards control trace data to the SetTraceData helper only when that helper was
        /// resolved at type initialization.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.events_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.events_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Build method for the "assetdetail" content template: it adds the source dropdown as the
        /// container's only child and then installs __RenderContent2 as the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Building the dropdown here, inside the template, places it in the content
            // container's control tree, so it goes through the page life cycle with the container.
            System.Web.UI.WebControls.DropDownList @__ctrl1 = this.__BuildControlsource();
            // Added as the first and only child, which is why __RenderContent2 can reach it as
            // parameterContainer.Controls[0]; adding another control ahead of it would change that
            // index.
            __parser.AddParsedSubObject(@__ctrl1);
            // The delegate takes over rendering of the container, so the dropdown appears only at
            // the point where __RenderContent2 renders it explicitly.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the header row (source dropdown, range shown, Previous and Next links), a "No
        /// data available" table when DsEvents has no rows, and then one block per event row with a
        /// date header at each change of day. Example: start 100, reclength 50 and 50 rows give
        /// "Showing Event 101 to 150", a Previous link to start 50 and a Next link to start 150.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // idx starts at 1 and is raised once per row in the loop; LastDay holds the short-date
            // text of the previous row for the day-grouping check.
            int idx;
            string LastDay;
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        899,
                        177,
                        true});
            // Opens the header table and writes the "Event Source:" label that precedes the
            // dropdown.
            __w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"com" +
                    "pmenu\" style=\"border-bottom:1px solid #CCCCCC;\">\r\n  <tr>\r\n    <td>\r\n      " +
                    "&nbsp; Event Source:\r\n      ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Renders the source dropdown added as the first child in __BuildControlContent2; it
            // has to be called here because the render delegate replaces default child rendering.
            parameterContainer.Controls[0].RenderControl(__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1169,
                        28,
                        true});
            __w.Write("\r\n    Showing Event <strong>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1197,
                        15,
                        false});
            // Shows start as a 1-based number, so start 0 appears as "Showing Event 1".
            __w.Write((start + 1));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1212,
                        21,
                        true});
            __w.Write("</strong> to <strong>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1233,
                        33,
                        false});
            // The upper bound is start plus the row count, so a short last page reads correctly:
            // start 100 with 37 rows gives "101 to 137". With no rows and start 0 it reads "1 to
            // 0".
            __w.Write((DsEvents.Rows.Count + start));
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1266,
                        10,
                        true});
            __w.Write("</strong> ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1276,
                        29,
                        false});
            // Previous is a link only when at least one full page lies before start: start 50 with
            // reclength 50 links to start 0, while start 0 (or any start below reclength) writes
            // plain text.
            if ((start >= reclength)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1305,
                            29,
                            true});
                // Paging links point back to events.aspx with a relative URL, unlike the script,
                // which uses PathPrefix.
                __w.Write("<a href=\"events.aspx?AssetID=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1334,
                            35,
                            false});
                // The assetid value is used as received and HTML-encoded rather than parsed;
                // Request lookups ignore case, so it reads the same value as AssetID. When the
                // value is absent, ToString on null throws NullReferenceException.
                __w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["assetid"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1369,
                            12,
                            true});
                __w.Write("&amp;source=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1381,
                            14,
                            false});
                // recsource is written HTML-encoded so the current source filter is kept when
                // moving between pages.
                __w.Write(System.Web.HttpUtility.HtmlEncode(recsource));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1395,
                            11,
                            true});
                __w.Write("&amp;start=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1406,
                            21,
                            false});
                // Moves back one page; the guard above keeps the result at zero or higher, since
                // start is at least reclength here.
                __w.Write((start - reclength));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1427,
                            14,
                            true});
                __w.Write("\">Previous</a>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1441,
                            10,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1451,
                            8,
                            true});
                // Written when no earlier page exists, so the label stays in the same place even
                // without a link.
                __w.Write("Previous");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1459,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1464,
                        3,
                        true});
            // Separator between the Previous and Next entries; written in both paging states.
            __w.Write(" - ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1467,
                        43,
                        false});
            // Next is a link only when the current page came back full. A page of exactly
            // reclength rows still shows Next even if no more rows exist, in which case the next
            // page shows no rows.
            if ((DsEvents.Rows.Count == reclength)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1510,
                            30,
                            true});
                __w.Write(" <a href=\"events.aspx?AssetID=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1540,
                            35,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(base.Request["assetid"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1575,
                            12,
                            true});
                __w.Write("&amp;source=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1587,
                            14,
                            false});
                __w.Write(System.Web.HttpUtility.HtmlEncode(recsource));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1601,
                            11,
                            true});
                __w.Write("&amp;start=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1612,
                            21,
                            false});
                // Moves forward one page: start 100 with reclength 50 links to start 150.
                __w.Write((start + reclength));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1633,
                            10,
                            true});
                __w.Write("\">Next</a>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1643,
                            10,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1653,
                            4,
                            true});
                // Written when the current page has fewer rows than reclength, taken to mean no
                // further page.
                __w.Write("Next");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1657,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1662,
                        33,
                        true});
            // Closes the header table after the paging controls.
            __w.Write(" \r\n    </td>\r\n  </tr>\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1695,
                        35,
                        false});
            // With no rows the message table is written, and the listing below still writes an
            // empty table because the loop body never runs.
            if ((DsEvents.Rows.Count == 0)) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1730,
                            114,
                            true});
                __w.Write("\r\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"4\">\r\n  <tr>\r\n    <td>No da" +
                        "ta available </td>\r\n  </tr>\r\n</table>\r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            1844,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1849,
                        69,
                        true});
            __w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        1918,
                        185,
                        false});
            // LastDay starts empty so the first row, whose short-date text is never empty, always
            // gets a date header.
            idx = 1;
            LastDay = "";
            // Rows are written in DsEvents order; the loop does not sort them, so day grouping
            // depends on that order.
            foreach (System.Data.DataRow dr in DsEvents.Rows) {
                // A header row is written whenever the short-date text ("d" format in the current
                // culture) differs from the previous row's. Only adjacent rows of one day share a
                // header: days A, A, B, A produce three headers. The DateTime cast throws
                // InvalidCastException when timegenerated is DBNull.
                if ((LastDay != ((System.DateTime)(dr["timegenerated"])).ToString("d"))) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2103,
                                58,
                                true});
                    __w.Write("\r\n  <tr>\r\n    <td colspan=\"2\" class=\"compmenu\" ><img src=\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2161,
                                25,
                                false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2186,
                                45,
                                true});
                    __w.Write("images/cal.png\" align=\"absbottom\" /> <strong>");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2231,
                                78,
                                false});
                    // The header text uses the current user's DateFormat, while grouping uses the
                    // culture "d" format; two dates that look the same in the user format still
                    // get separate headers if their "d" text differs.
                    __w.Write(((System.DateTime)(dr["timegenerated"])).ToString(GARTATRO.User.Current().DateFormat));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2309,
                                27,
                                true});
                    __w.Write("</strong></td>\r\n  </tr>\r\n  ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2336,
                                77,
                                false});
                }
                // Updated after the header check on every row, so the next row compares against
                // this row's day.
                LastDay = ((System.DateTime)(dr["timegenerated"])).ToString("d");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            2413,
                            231,
                            true});
                // Starts the event block: the outer row, the bordered inner table and the opening
                // of the type image tag, whose src continues with the prefix and file name written
                // next.
                __w.Write("\r\n  <tr>\r\n    <td align=\"left\" valign=\"top\" ><table width=\"100%\" borde" +
                        "r=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bot" +
                        "tom:1px solid #CCCCCC;border-top:1px solid #CCCCCC;\">\r\n      <tr>\r\n        <" +
                        "td><img src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            2644,
                            25,
                            false});
                // The image path is the prefix plus "images/" plus the type-specific file name
                // chosen below.
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            2669,
                            7,
                            true});
                __w.Write("images/");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            2676,
                            103,
                            false});
                // The type is compared as text, so a numeric 2 and the string "2" both match,
                // while values such as "02" or " 2" fall through to the default image.
                string switchVariable8 = ((string)(dr["Eventtype"].ToString()));
                // Maps type "1" to everrorsm.png, "2" to evwarningsm.png, "3" to
                // evinformationsm.png, "4" to evsuccesssm.png and "5" to evfailuresm.png. For
                // example type 2 with prefix "/app/" gives "/app/images/evwarningsm.png".
                if ((switchVariable8 == "1")) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2779,
                                23,
                                true});
                    __w.Write("everrorsm.png\r\n        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                2802,
                                59,
                                false});
                }
                else {
                    if ((switchVariable8 == "2")) {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/events.aspx",
                                    2861,
                                    25,
                                    true});
                        __w.Write("evwarningsm.png\r\n        ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/events.aspx",
                                    2886,
                                    59,
                                    false});
                    }
                    else {
                        if ((switchVariable8 == "3")) {
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/events.aspx",
                                        2945,
                                        29,
                                        true});
                            __w.Write("evinformationsm.png\r\n        ");
                            this.__PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            this.__PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/events.aspx",
                                        2974,
                                        60,
                                        false});
                        }
                        else {
                            if ((switchVariable8 == "4")) {
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/events.aspx",
                                            3034,
                                            25,
                                            true});
                                __w.Write("evsuccesssm.png\r\n        ");
                                this.__PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                this.__PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/events.aspx",
                                            3059,
                                            60,
                                            false});
                            }
                            else {
                                if ((switchVariable8 == "5")) {
                                    this.__PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    this.__PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/events.aspx",
                                                3119,
                                                25,
                                                true});
                                    __w.Write("evfailuresm.png\r\n        ");
                                    this.__PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    this.__PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/events.aspx",
                                                3144,
                                                57,
                                                false});
                                }
                                else {
                                    this.__PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    this.__PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/events.aspx",
                                                3201,
                                                9,
                                                true});
                                    // Any other type, including an empty value from DBNull, gets
                                    // space.gif so the img tag still has a file to point to.
                                    __w.Write("space.gif");
                                    this.__PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    this.__PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                "/events.aspx",
                                                3210,
                                                47,
                                                false});
                                }
                            }
                        }
                    }
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3257,
                            14,
                            true});
                // Closes the type image tag and opens the bold source name.
                __w.Write("\"  /> <strong>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3271,
                            80,
                            false});
                // The source name passes through GARTATRO.Strings.Replace with the
                // "Microsoft-Windows-" prefix text before HTML encoding, and only this displayed
                // copy is changed; the lookup links below use the full source name.
                __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr["Sourcename"].ToString(), "Microsoft-Windows-", "")));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3351,
                            16,
                            true});
                __w.Write("</strong> Event ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3367,
                            25,
                            false});
                // The event code is HTML-encoded for display; the HtmlEncode(object) overload
                // writes an empty string for DBNull or null.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Eventcode"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3392,
                            9,
                            true});
                __w.Write(" <strong>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3401,
                            23,
                            false});
                // Writes the log file name in bold after the event code.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["logfile"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3424,
                            22,
                            true});
                __w.Write("</strong> \r\n          ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3446,
                            63,
                            false});
                // The user block is written only when the trimmed value is non-empty; DBNull
                // converts to an empty string, so rows without a user skip the block.
                if ((dr["User"].ToString().Trim() != "")) {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                3509,
                                20,
                                true});
                    __w.Write("\r\n          <strong>");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                3529,
                                20,
                                false});
                    // The user value is HTML-encoded the same way as the other row fields.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["User"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                3549,
                                11,
                                true});
                    __w.Write("</strong>\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/events.aspx",
                                3560,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3567,
                            82,
                            false});
                // Writes the event time with the current user's DateFormatTime;
                // GARTATRO.User.Current() is called once for each row that reaches this point.
                __w.Write(((System.DateTime)(dr["timegenerated"])).ToString(GARTATRO.User.Current().DateFormatTime));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            3649,
                            379,
                            true});
                // Writes 379 bytes of literal markup from the page string resource, starting at
                // byte offset 42981; the resource comes from SetStringResourcePointer in
                // FrameworkInitialize, so this fails if that call has not run. The text written
                // next continues an image path, so this chunk must stay directly followed by the
                // path prefix.
                base.WriteUTF8ResourceString(__w, 42981, 379, true);
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4028,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4053,
                            137,
                            true});
                // Starts the first of three external lookup links, this one keyed by the event
                // code and source name.
                __w.Write("images/web10.jpg\" width=\"10\" height=\"10\" /></td>\r\n                  <" +
                        "td align=\"left\"><a href=\"http://www.eventid.net/display.asp?eventid=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4190,
                            25,
                            false});
                // The event code is HTML-encoded inside the href, while the source name in the
                // same link is URL-encoded.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Eventcode"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4215,
                            12,
                            true});
                __w.Write("&amp;source=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4227,
                            60,
                            false});
                // UrlEncode turns spaces and reserved characters into query-safe form; for example
                // "Application Error" becomes "Application+Error".
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["Sourcename"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4287,
                            118,
                            true});
                __w.Write("\" target=\"_blank\" >Eventid.net</a></td>\r\n                </tr>\r\n        " +
                        "        <tr>\r\n                  <td><img src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4405,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4430,
                            148,
                            true});
                __w.Write("images/microsoft10.png\" width=\"10\" height=\"10\" /></td>\r\n                 " +
                        " <td align=\"left\"><a href=\"http://go.microsoft.com/fwlink/events.asp?EvtID=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4578,
                            25,
                            false});
                // Second lookup link, with the event code as EvtID and the full source name as
                // EvtSrc, built the same way as the first.
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Eventcode"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4603,
                            12,
                            true});
                __w.Write("&amp;EvtSrc=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4615,
                            60,
                            false});
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["Sourcename"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4675,
                            116,
                            true});
                __w.Write("\" target=\"_blank\" >Microsoft</a></td>\r\n                </tr>\r\n           " +
                        "     <tr>\r\n                  <td><img src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4791,
                            25,
                            false});
                __w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4816,
                            128,
                            true});
                // Third lookup link, a Google search, whose query is built from the event code and
                // source name below.
                __w.Write("images/google10.png\" width=\"10\" height=\"10\" /></td>\r\n                  <" +
                        "td align=\"left\"><a href=\"http://www.google.com/search?q=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            4944,
                            109,
                            false});
                // The query text is "event <code> <source>" URL-encoded as one value: code 1000
                // and source "Application Error" give "event+1000+Application+Error".
                __w.Write(System.Web.HttpUtility.UrlEncode(("event " 
                                + (dr["Eventcode"].ToString() 
                                + (" " 
                                + dr["Sourcename"].ToString())))));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            5053,
                            245,
                            true});
                // Closes the links table and opens the 640-wide cell that holds the message text.
                __w.Write("\"  target=\"_blank\" >Google</a></td>\r\n                </tr>\r\n            " +
                        "  </table></td>\r\n              <td valign=\"top\" class=\"stipleft\"><table" +
                        " width=\"640\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            " +
                        "    <tr>\r\n                  <td>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            5298,
                            72,
                            false});
                __w.Write(GARTATRO.General.FixMessage(base.Server.HtmlEncode(dr["Message"].ToString())));
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            5370,
                            156,
                            true});
                // Closes the message cell and all the nested tables opened for this event, ending
                // the outer row.
                __w.Write("</td>\r\n                  </tr>\r\n                </table></td>\r\n     " +
                        "         </tr>\r\n          </table></td>\r\n        </tr>\r\n      </table>" +
                        "</td>\r\n  </tr>\r\n  ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/events.aspx",
                            5526,
                            29,
                            false});
                idx = (idx + 1);
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/events.aspx",
                        5555,
                        12,
                        true});
            // Closes the listing table opened before the loop; written even when DsEvents has no
            // rows.
            __w.Write("\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Sets page directives, initializes culture and registers both content templates; called
        /// once per instance from FrameworkInitialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.events_aspx __ctrl) {
            // The layout comes from ~/asset.master, which is also one of the listed file
            // dependencies; the content templates below fill its placeholders.
            __ctrl.MasterPageFile = "~/asset.master";
            __ctrl.ResponseEncoding = "utf-8";
            // View state is off, so the dropdown's selection is not carried across postbacks; the
            // chosen source reaches the page through the source query parameter that the head
            // script adds.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Runs before the content templates are added, so the culture it sets is in place
            // before any template is instantiated or rendered.
            this.InitializeCulture();
            // "assethead" is filled by __BuildControlContent1, which only writes the navigation
            // script; the name has to match a content placeholder ID in the master page chain.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            // "assetdetail" is filled by __BuildControlContent2, which adds the source dropdown
            // and renders the paging header and event listing.
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Only whitespace sits outside the content templates; a page using a master page may
            // hold only whitespace there.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs the base initialization, points the page at the shared string resource, builds the
        /// control tree, adds the file dependencies and turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Needs the static resource filled by the constructor, so the constructor must have
            // run first; it has to be set before rendering, where WriteUTF8ResourceString reads
            // from it.
            this.SetStringResourcePointer(global::ASP.events_aspx.__stringResource, 0);
            // Builds the tree on this same instance; the content templates it registers are
            // instantiated later by the master page.
            this.__BuildControlTree(this);
            // Adds the wrapped dependency list built in the constructor to this instance.
            this.AddWrappedFileDependencies(global::ASP.events_aspx.__fileDependencies);
            // Turns on request validation, so reads from the form, query string and cookies
            // collections on this request are validated as they are accessed.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant, so every instance of this page type reports the same type hash code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -495123133;
        }
        
        /// <summary>
        /// Passes the request straight to the Page base implementation, which runs the page life
        /// cycle, including FrameworkInitialize and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Static initializers resolve the three tracing helpers when the type is initialized; each
        /// stays null when the helper type or method is missing, which turns the wrapper methods
        /// into no-ops.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.events_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.events_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Resolved the same way as the render helpers and used only by
        /// __PageInspector_SetTraceData for the dropdown control.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.events_aspx.__PageInspector_LoadHelper("SetTraceData");
    }
}
