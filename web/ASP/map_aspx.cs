/*
 * Renders the map page for one asset inside the main.master layout. The page writes a head section
 * with the title and client script, and a main section with a toolbar, the asset's name and
 * description fields, and a floor image. Both sections read the assetdata and childassets tables
 * from the Maps base class, so these must be set before rendering starts. The constructor loads
 * the shared string resource and the dependency list into static fields once. FrameworkInitialize
 * then points the page at that resource, binds the HeadContent and MainContent templates to the
 * two render methods, and turns on request input validation. The query values new, AssetID and aid
 * decide which blocks are written.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Handler for ~/Map.aspx. IRequiresSessionState gives each request read and write access to
    /// session state. IHttpHandler lets the runtime call ProcessRequest on an instance directly.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class map_aspx : Maps, System.Web.SessionState.IRequiresSessionState, IHttpHandler {
        
        /// <summary>
        /// Set to true at the end of the first construction, so later instances skip reading the
        /// resource and building the dependency list again. All three static fields belong to the
        /// type, so one process holds one copy of each.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's block of static markup and script. FrameworkInitialize passes it to
        /// SetStringResourcePointer, and every WriteUTF8ResourceString call then copies a slice of
        /// it by offset and length. The slices run back to back: 22155 + 4033 = 26188, which is the
        /// offset of the next slice.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the page, its code-behind, the master page and the master's code-behind.
        /// FrameworkInitialize registers it on each instance, which ties this page to changes in
        /// any of those four files.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the app-relative path, so relative URLs and the master page resolve against
        /// ~/Map.aspx. Shared state is filled only on the first construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public map_aspx() {
            this.AppRelativeVirtualPath = "~/Map.aspx";
            if ((map_aspx.@__initialized == false)) {
                map_aspx.@__stringResource = this.ReadStringResource();
                map_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Map.aspx",
                        "~/Map.aspx.cs",
                        "~/main.master",
                        "~/main.master.cs"});
                map_aspx.@__initialized = true;
            }
            // Set on every construction rather than inside the one-time block, because the timeout
            // belongs to the current request's server object and not to the shared static state.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the HeadContent template. Instead of adding child controls, it installs
        /// __RenderContent1 as the container's render delegate, so the whole head is streamed by
        /// that method when the container renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content. First comes the title: the asset name, or fixed text for a new
        /// location. Then static script comes from the resource, with the path prefix written
        /// before each relative URL. The script block follows only when assetdata has rows or new
        /// is "1". Inside it, one JavaScript pin is emitted for each positioned child asset, plus
        /// an optional pre-added asset taken from the aid value. The parameterContainer argument is
        /// not read.
        /// </summary>
        private void __RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Used only as the out target of the two TryParse calls. Its value is discarded, and
            // posX is parsed a second time with int.Parse once TryParse has shown it is a valid
            // integer.
            int result;
            // Each Begin/End pair brackets one span of the page source: a start offset and a
            // length, with true for a literal text span and false for a code span. The spans
            // follow one another: 449 + 9 = 458, which is where the next span starts.
            @__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 449, 9, true);
@__w.Write("\r\n<title>");
@__PageInspector_EndRenderTracing(@__w);
// The asset name is used only when AssetID is present and not empty, new is not "1" (a missing
// value also passes), and assetdata has at least one row. The Count check must stay in the
// condition, because the next write reads Rows[0]. Request lookups ignore case, so AssetID,
// assetid and Assetid all read the same value.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 458, 103, false); if (Request["AssetID"] != null && Request["AssetID"].ToString() != "" && Request["new"] != "1" && assetdata.Rows.Count > 0) {
@__PageInspector_EndRenderTracing(@__w);
// HtmlEncode escapes markup characters in the stored name, so a name such as "A<B" appears in the
// title as text rather than as a tag.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 561, 65, false); @__w.Write(Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 626, 36, false); } else {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 662, 25, true); @__w.Write("Ralvorix | New location");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 687, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
// Copies 4033 bytes of static content, starting at offset 22155, from the shared string resource
// into the output.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 694, 4033, true); WriteUTF8ResourceString(@__w,22155,4033,true);
@__PageInspector_EndRenderTracing(@__w);
// The path prefix is written unencoded as the base of every relative script, image and page URL
// that follows. It is repeated before each one because the static slices stop just before the
// prefix.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 4727, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 4752, 47, true); @__w.Write("js/JSON2.js\" type=\"text/javascript\"></script>\r\n");
@__PageInspector_EndRenderTracing(@__w);
// The whole client script for map editing is emitted only for an existing asset with data or for a
// new location. The matching closing brace is the last code span of this method, and both the
// child-asset loop and the aid block sit inside it.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 4799, 63, false); if (assetdata.Rows.Count > 0 || Request["new"] == "1") {
@__PageInspector_EndRenderTracing(@__w);
// For new locations, assetid starts as a random negative number. Math.random() in [0,1) times
// -10000 minus 1, rounded, falls between -10001 and -1; for example 0.25 gives -2501. addedassets
// and addednr collect the assets placed during this visit.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 4862, 254, true); @__w.Write("\r\n    <script type=\"text/javascript\">\r\n\r\n        // will hold assets added this turn\r\n        var addedassets = new Array();\r\n        var addednr = 0;\r\n        var assetid = Math.round(Math.random()*(-10000) - 1);\r\n        var imgpercent = 100;\r\n        ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5116, 33, false); if (Request["new"] != "1") {
@__PageInspector_EndRenderTracing(@__w);
// On existing pages the random value is replaced with the requested id, written inside single
// quotes. So assetid is a string here but a number on new-location pages.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5149, 11, true); @__w.Write("assetid = '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5160, 25, false); @__w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5185, 2, true); @__w.Write("';");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5187, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 5194, 2753, true); WriteUTF8ResourceString(@__w,26188,2753,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 7947, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 7972, 328, true); WriteUTF8ResourceString(@__w,28941,328,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 8300, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 8325, 3308, true); WriteUTF8ResourceString(@__w,29269,3308,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 11633, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 11658, 596, true); WriteUTF8ResourceString(@__w,32577,596,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12254, 26, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12280, 407, true); WriteUTF8ResourceString(@__w,33173,407,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12687, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
// The emitted delete handler posts action=deletemap for the current assetid to AssetActions.aspx.
// On success it clears window.onbeforeunload before navigating, so the redirect is not held up by
// the page's leave handler.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12712, 183, true); @__w.Write("AssetActions.aspx?action=deletemap&assetid=' + assetid,'', function(data) {\r\n                            window.onbeforeunload = null;\r\n                            window.location = \"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12895, 26, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 12921, 296, true); WriteUTF8ResourceString(@__w,33580,296,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 13217, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 13242, 704, true); WriteUTF8ResourceString(@__w,33876,704,true);
@__PageInspector_EndRenderTracing(@__w);
// On existing pages the emitted validation loop compares the first column of each added row with
// this asset's id. A match stops the loop with the message "Assets cannot be placed on itself."
// New-location pages have no id to compare against, so the check is left out.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 13946, 59, false); if (Request["new"] != "1") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 14005, 58, true); @__w.Write(" \r\n                            if(obj.AddedRows[i][0] == '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 14063, 23, false); @__w.Write(HttpUtility.HtmlEncode(Request["assetid"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 14086, 97, true); @__w.Write("') {err = 'Assets cannot be placed on itself.'; allok = false; break;} \r\n                        ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 14183, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 14190, 1620, true); WriteUTF8ResourceString(@__w,34580,1620,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 15810, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 15835, 327, true); WriteUTF8ResourceString(@__w,36200,327,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16162, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16187, 282, true); WriteUTF8ResourceString(@__w,36527,282,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16469, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16494, 354, true); WriteUTF8ResourceString(@__w,36809,354,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16848, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 16873, 768, true); WriteUTF8ResourceString(@__w,37163,768,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 17641, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 17666, 375, true); WriteUTF8ResourceString(@__w,37931,375,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 18041, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 18066, 1559, true); WriteUTF8ResourceString(@__w,38306,1559,true);
@__PageInspector_EndRenderTracing(@__w);
// Draws a pin for a child asset only when posX and posY both parse as integers and posX is not
// negative. For example, posX "120" with posY "-5" is drawn 5px above the top edge, while posX
// "-1", an empty posX, or a posY of "abc" is skipped. Every drawn row must hold a DataTable in its
// relations column, because of the cast further down.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 19625, 337, false); foreach (DataRow r in childassets.Rows) { if (int.TryParse(r["posX"].ToString(), out result) && int.TryParse(r["posY"].ToString(), out result) && int.Parse(r["posX"].ToString()) > -1) {
@__PageInspector_EndRenderTracing(@__w);
// Each pin is built client-side as the JavaScript string childhtml inside single quotes. posX and
// posY are written twice: as data-left and data-top attributes and as the inline left and top
// pixel offsets. Each row value is HtmlEncoded before it is written.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 19962, 63, true); @__w.Write("\r\n                            var childhtml = '<div data-left=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20025, 15, false); @__w.Write(HttpUtility.HtmlEncode(r["posX"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20040, 12, true); @__w.Write("\" data-top=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20052, 15, false); @__w.Write(HttpUtility.HtmlEncode(r["posY"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20067, 35, true); @__w.Write("\" style=\"position: absolute; left: ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20102, 15, false); @__w.Write(HttpUtility.HtmlEncode(r["posX"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20117, 9, true); @__w.Write("px; top: ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20126, 15, false); @__w.Write(HttpUtility.HtmlEncode(r["posY"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20141, 86, true); @__w.Write("px;\" class=\"ui-draggable ui-widget-content draggable stippel assetpin\" data-relation=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20227, 21, false); @__w.Write(HttpUtility.HtmlEncode(r["RelationID"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20248, 9, true); @__w.Write("\" title=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20257, 20, false); @__w.Write(HttpUtility.HtmlEncode(r["AssetName"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20277, 28, true); @__w.Write("\"><img class=\"dragimg\" src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20305, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20330, 7, true); @__w.Write("images/");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20337, 15, false); @__w.Write(HttpUtility.HtmlEncode(r["Icon"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20352, 74, true); @__w.Write("\" width=\"16\" height=\"16\"/><span><a class=\"popup\" href=\"asset.aspx?AssetID=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20426, 18, false); @__w.Write(HttpUtility.HtmlEncode(r["AssetID"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20444, 7, true); @__w.Write("\" rel=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20451, 18, false); @__w.Write(HttpUtility.HtmlEncode(r["AssetID"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20469, 2, true); @__w.Write("\">");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20471, 20, false); @__w.Write(HttpUtility.HtmlEncode(r["AssetName"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20491, 4, true); @__w.Write("</a>");
@__PageInspector_EndRenderTracing(@__w);
// The per-pin delete link is written only for users who hold the maps permission. Other users
// still see the pin, its icon and its popup link.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20495, 58, false); if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.maps)) {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20553, 114, true); @__w.Write("<a class=\"delmapasset\" title=\"delete\" href=\"#\"><img src=\"/images/delete.png\" alt=\"del\" width=\"10\" height=\"10\"></a>");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20667, 6, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20673, 39, true); @__w.Write("</span>';\r\n                            ");
@__PageInspector_EndRenderTracing(@__w);
// The last-logon line is added only when both userdomain and username are non-empty. It opens a
// div with class lastlogon, and each branch below writes the closing div tag.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20712, 108, false); if (r["userdomain"].ToString() != "" && r["username"].ToString() != "") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20820, 125, true); @__w.Write("\r\n                                childhtml += '<br class=\"clear\"/><div class=\"lastlogon\" style=\"margin-top: 2px;\"><img src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20945, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20970, 20, true); @__w.Write("thumbnail.aspx?user=");
@__PageInspector_EndRenderTracing(@__w);
// Values placed in the thumbnail query string are UrlEncoded. Values placed in attributes or text
// are HtmlEncoded instead. The version string returned for the user is written straight after
// size=16.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 20990, 54, false); @__w.Write(HttpUtility.UrlEncode(r["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21044, 8, true); @__w.Write("&domain=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21052, 57, false); @__w.Write(HttpUtility.UrlEncode(r["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21109, 8, true); @__w.Write("&size=16");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21117, 108, false); @__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", r["userdomain"].ToString(), r["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21225, 110, true); @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
// The pair of userdomain ".." with username "Unauthenticated" gets the fixed Built-in Admin label
// instead of a profile link. If either value differs, for example domain ".." with user "bob", the
// link is written.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21335, 97, false); if (r["userdomain"].ToString() != ".." || r["username"].ToString() != "Unauthenticated") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21432, 82, true); @__w.Write("\r\n                                    childhtml += '<a style=\"float: left;\" href=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21514, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21539, 19, true); @__w.Write("user.aspx?username=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21558, 32, false); @__w.Write(HttpUtility.UrlEncode(r["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21590, 12, true); @__w.Write("&userdomain=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21602, 34, false); @__w.Write(HttpUtility.UrlEncode(r["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21636, 24, true); @__w.Write("\" class=\"popup\" rel=\"u||");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21660, 34, false); @__w.Write(HttpUtility.HtmlEncode(r["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21694, 2, true); @__w.Write("||");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21696, 32, false); @__w.Write(HttpUtility.HtmlEncode(r["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21728, 2, true); @__w.Write("\">");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21730, 23, false); @__w.Write(HttpUtility.HtmlEncode(r["Displayname"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21753, 46, true); @__w.Write("</a></div>';\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21799, 10, false); } else {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21809, 121, true); @__w.Write("\r\n                                    childhtml += '<span>Built-in Admin</span></div>';\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 21930, 163, false); }
                            }

                        // Runs for every drawn pin, whether or not the last-logon block was
                        // written. Each related user row adds a locrelation div with a 16px
                        // thumbnail and either a profile popup link or the Built-in Admin label,
                        // using the same rule as above.
                        foreach (DataRow l in ((DataTable)r["relations"]).Rows) {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22093, 127, true); @__w.Write("\r\n                                childhtml += '<br class=\"clear\"/><div class=\"locrelation\" style=\"margin-top: 2px;\"><img src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22220, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22245, 20, true); @__w.Write("thumbnail.aspx?user=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22265, 58, false); @__w.Write(HttpUtility.UrlEncode(l["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22323, 8, true); @__w.Write("&domain=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22331, 60, false); @__w.Write(HttpUtility.UrlEncode(l["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22391, 8, true); @__w.Write("&size=16");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22399, 114, false); @__w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", l["userdomain"].ToString(), l["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22513, 110, true); @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
// Same special pair as the last-logon block: only domain ".." together with username
// "Unauthenticated" falls through to the label.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22623, 103, false); if (l["userdomain"].ToString() != ".." || l["username"].ToString() != "Unauthenticated") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22726, 82, true); @__w.Write("\r\n                                    childhtml += '<a style=\"float: left;\" href=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22808, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22833, 19, true); @__w.Write("user.aspx?username=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22852, 35, false); @__w.Write(HttpUtility.UrlEncode(l["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22887, 12, true); @__w.Write("&userdomain=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22899, 60, false); @__w.Write(HttpUtility.UrlEncode(l["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22959, 24, true); @__w.Write("\" class=\"popup\" rel=\"u||");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 22983, 37, false); @__w.Write(HttpUtility.HtmlEncode(l["userdomain"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23020, 2, true); @__w.Write("||");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23022, 35, false); @__w.Write(HttpUtility.HtmlEncode(l["username"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23057, 2, true); @__w.Write("\">");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23059, 26, false); @__w.Write(HttpUtility.HtmlEncode(l["Displayname"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23085, 48, true); @__w.Write("</a></div>';  \r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23133, 10, false); } else {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23143, 121, true); @__w.Write("\r\n                                    childhtml += '<span>Built-in Admin</span></div>';\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23264, 37, false); }

                        }
@__PageInspector_EndRenderTracing(@__w);
// Closes the outer pin div opened in the first childhtml assignment, then appends the finished pin
// to the #map element. Pins appear in the order of childassets.Rows.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23301, 136, true); @__w.Write("\r\n                            childhtml += '</div>';\r\n                            $('#map').append(childhtml);\r\n                        ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23437, 43, false); }
 }
@__PageInspector_EndRenderTracing(@__w);
// Points the upload dialog's iframe at a page under the path prefix. The rest of that URL comes
// from the resource slice that follows.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23480, 63, true); @__w.Write("\r\n        \r\n            $(\"#frfileupload iframe\").attr(\"src\", '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23543, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 23568, 1224, true); WriteUTF8ResourceString(@__w,39865,1224,true);
@__PageInspector_EndRenderTracing(@__w);
// When aid is present and non-empty, the asset and its 16px type icon are looked up with the id
// passed as parameter @p1. Nothing is written when no row is found. When there are rows, only the
// first is used, to emit script that draws the pin and records it as added during this visit.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 24792, 492, false); if (Request["aid"] != null && Request["aid"] != "") { DataTable ta = GARTATRO.DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetTypeIcon16, tblAssets.AssetID, tblAssets.AssetName
                            FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                            WHERE tblAssets.AssetID=@p1", true, GARTATRO.DB.NewDBParameter("@p1", Request["aid"])); if (ta.Rows.Count > 0) { @__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 25284, 830, true); WriteUTF8ResourceString(@__w,41089,830,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26114, 47, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetName"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26161, 12, true); @__w.Write("\"><img src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26173, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26198, 7, true); @__w.Write("images/");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26205, 53, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetTypeIcon16"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26258, 51, true); @__w.Write("\"/><span><a class=\"popup\" href=\"asset.aspx?AssetID=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26309, 45, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetID"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26354, 7, true); @__w.Write("\" rel=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26361, 45, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetID"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26406, 2, true); @__w.Write("\">");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26408, 47, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetName"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26455, 78, true); @__w.Write("</a></span><a href=\"#\" title=\"delete\" class=\"delmapasset\"><img alt=\"del\" src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26533, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26558, 338, true); WriteUTF8ResourceString(@__w,41919,338,true);
@__PageInspector_EndRenderTracing(@__w);
// The value written just before daasset[1] is the asset id. daasset[1] then holds the name and
// daasset[2] the icon file, and the array is pushed onto addedassets.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26896, 45, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetID"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26941, 38, true); @__w.Write("';\r\n                    daasset[1] = '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 26979, 47, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetName"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27026, 38, true); @__w.Write("';\r\n                    daasset[2] = '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27064, 53, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetTypeIcon16"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
// Appends "addednr|AssetID" to the #relationstoadd field, with a ";" separator only when the field
// already holds something. For example, "0|12" with addednr 1 and asset 34 becomes "0|12;1|34".
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27117, 191, true); @__w.Write("';\r\n                    addedassets.push(daasset);\r\n                    $('#relationstoadd').val($('#relationstoadd').val() + ($('#relationstoadd').val() == '' ? '' : ';') + addednr + '|' + '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27308, 45, false); @__w.Write(HttpUtility.HtmlEncode(ta.Rows[0]["AssetID"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27353, 17, true); @__w.Write("');\r\n            ");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27370, 7, false); } }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 27377, 4104, true); WriteUTF8ResourceString(@__w,42257,4104,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 31481, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
// After an upload, the script shows the large spinner, closes the #frfileupload dialog, and resets
// #headimg on a timer with a URL that starts at the path prefix.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 31506, 166, true); @__w.Write("img/spinnerLarge.gif');\r\n                $('#frfileupload').dialog('close');\r\n                setTimeout(function() {\r\n                    $('#headimg').attr('src', '");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 31672, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 31697, 3797, true); WriteUTF8ResourceString(@__w,46361,3797,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35494, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
}
        
        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name with throwOnError false.
        /// So when that assembly cannot be loaded, both the type and the returned MethodInfo are
        /// null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            return (helperType == null) ? null : helperType.GetMethod(helperName);
        }

        /// <summary>
        /// Resolved once, when the type is initialized. A null value turns every BeginRenderTracing
        /// call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Calls the static helper with the params array as its arguments: the writer, then the
        /// source path, offset, length and literal flag. When the helper is absent, each call still
        /// allocates the params array but does nothing else.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if(__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Resolved once, in the same way as the begin helper. It stays null, making the end calls
        /// no-ops, when the helper type is unavailable.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Closes the span opened by the preceding BeginRenderTracing call, passing only the
        /// writer. Begin and end calls must stay paired around each write.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if(__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Builds the MainContent template by installing __RenderContent2 as the container's render
        /// delegate, in the same way as the head template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main content. When assetdata has rows or new is "1", it writes the layout
        /// table. That table holds a toolbar for users with the maps permission, the asset header
        /// (skipped for new locations), the name and description fields, and the floor image.
        /// Otherwise only the "Missing asset ID." message is written.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35596, 2, true);
@__w.Write("\r\n");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35598, 63, false); if (assetdata.Rows.Count > 0 || Request["new"] == "1") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35661, 91, true); @__w.Write("\r\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n      <tr>\r\n        ");
@__PageInspector_EndRenderTracing(@__w);
// The whole toolbar column is written only for users with the maps permission. Without it, the
// table starts directly with the user content cell.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35752, 68, false); if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.maps)) {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 35820, 567, true); WriteUTF8ResourceString(@__w,50158,567,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36387, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36412, 271, true); WriteUTF8ResourceString(@__w,50725,271,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36683, 34, false); if (Request["new"] != "1") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36717, 218, true); @__w.Write("\r\n                                <tr style=\"height: 18px;\">\r\n                                    <td width=\"16\" align=\"center\" valign=\"middle\" style=\"padding: 1px;\">\r\n                                        <img src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36935, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 36960, 291, true); WriteUTF8ResourceString(@__w,50996,291,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37251, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37258, 206, true); @__w.Write("\r\n                            <tr style=\"height: 18px;\">\r\n                                <td width=\"16\" align=\"center\" valign=\"middle\" style=\"padding: 1px;\">\r\n                                    <img src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37464, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37489, 134, true); @__w.Write("images/return.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"/>\r\n                                </td>\r\n                                ");
@__PageInspector_EndRenderTracing(@__w);
// On new-location pages the Go back link points to "#", leaving the action to script that finds it
// by the id goback. Otherwise it links to the asset page for the requested id.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37623, 66, false); if (Request["new"] == "1") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37689, 73, true); @__w.Write("<td align=\"left\" class=\"stippel\"><a id=\"goback\" href=\"#\">Go back</a></td>");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37762, 46, false); } else {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37808, 54, true); @__w.Write("<td align=\"left\" class=\"stippel\"><a id=\"goback\" href=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37862, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37887, 19, true); @__w.Write("asset.aspx?AssetID=");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37906, 25, false); @__w.Write(HttpUtility.HtmlEncode(Request["Assetid"]));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37931, 18, true); @__w.Write("\">Go back</a></td>");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37949, 5, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 37954, 532, true); WriteUTF8ResourceString(@__w,51287,532,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 38486, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 38511, 449, true); WriteUTF8ResourceString(@__w,51819,449,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 38960, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 38985, 460, true); WriteUTF8ResourceString(@__w,52268,460,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 39445, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 39470, 462, true); WriteUTF8ResourceString(@__w,52728,462,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 39932, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 39957, 938, true); WriteUTF8ResourceString(@__w,53190,938,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 40895, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 40902, 86, true); @__w.Write("\r\n\r\n            <td id=\"usercontent\" valign=\"top\" bgcolor=\"#FFFFFF\">\r\n                ");
@__PageInspector_EndRenderTracing(@__w);
// Reading Rows[0] here needs no try block. When new is not "1", the outer condition can only have
// passed because assetdata has at least one row.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 40988, 50, false); if (Request["new"] != "1") {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41038, 271, true); WriteUTF8ResourceString(@__w,54128,271,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41309, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41334, 7, true); @__w.Write("images/");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41341, 73, false); @__w.Write(Server.HtmlEncode(assetdata.Rows[0]["AssetTypeIcon48"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41414, 320, true); WriteUTF8ResourceString(@__w,54399,320,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41734, 67, false); @__w.Write(Server.HtmlEncode(assetdata.Rows[0]["Assetname"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 41801, 275, true); WriteUTF8ResourceString(@__w,54719,275,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42076, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42083, 510, true); WriteUTF8ResourceString(@__w,54994,510,true);
@__PageInspector_EndRenderTracing(@__w);
// On new-location pages assetdata may have no rows, and Rows[0] then throws. The empty catch
// leaves the name field blank instead of failing the page.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42593, 9, false); try {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42602, 67, false); @__w.Write(Server.HtmlEncode(assetdata.Rows[0]["AssetName"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42669, 24, false); } catch (Exception) { }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 42693, 398, true); WriteUTF8ResourceString(@__w,55504,398,true);
@__PageInspector_EndRenderTracing(@__w);
// Same guard for the description written into the textarea. A missing row or column leaves the
// textarea empty.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43091, 9, false); try {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43100, 69, false); @__w.Write(Server.HtmlEncode(assetdata.Rows[0]["Description"].ToString()));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43169, 24, false); } catch (Exception) { }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43193, 159, true); @__w.Write("</textarea>\r\n                            </td>\r\n                        </tr>\r\n                    </table>\r\n                    <img id=\"doarrow\" alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43352, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 43377, 838, true); WriteUTF8ResourceString(@__w,55902,838,true);
@__PageInspector_EndRenderTracing(@__w);
// Starts empty and takes the requested assetid. Any exception while reading the value is
// swallowed, leaving the empty default in place.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44215, 263, false); string pictureAssetId = ""; try { pictureAssetId = Request["assetid"];
                            } catch (Exception) { }

                            // The uploaded picture is used only when the id is not null, contains
                            // no character that is invalid in a file name (which includes
                            // directory separators), and assetpictures/<id>.jpg exists under the
                            // application root. For example, id 42 needs assetpictures/42.jpg.
                            if (pictureAssetId != null && pictureAssetId.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0 && System.IO.File.Exists(Server.MapPath("~/") + "assetpictures/" + pictureAssetId + ".jpg")) { @__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44478, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44503, 14, true); @__w.Write("assetpictures/");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44517, 12, false); @__w.Write(HttpUtility.HtmlEncode(pictureAssetId));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44529, 9, true); @__w.Write(".jpg?ddd=");
@__PageInspector_EndRenderTracing(@__w);
// Random.Next(0, 10000) returns a value from 0 to 9999. Adding it as ddd gives the image a
// different URL on each render, so the browser fetches a newly uploaded picture instead of reusing
// a cached one.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44538, 34, false); @__w.Write(HttpUtility.HtmlEncode(new Random().Next(0, 10000)));
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44572, 46, false); } else {
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44618, 25, false); @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(@__w);
// Used when no matching picture file exists or the id fails the file-name check.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44643, 19, true); @__w.Write("images/floormap.png");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44662, 36, false); }
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44698, 280, true); WriteUTF8ResourceString(@__w,56740,280,true);
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44978, 15, false); } else {
@__PageInspector_EndRenderTracing(@__w);
// Written when there is no asset data and new is not "1". In that case none of the map markup
// above is produced.
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 44993, 112, true); @__w.Write("\r\n    <span style=\"color: #ff0000; margin-left: 30px; margin-top: 30px; float: left;\">Missing asset ID.</span>\r\n");
@__PageInspector_EndRenderTracing(@__w);
@__PageInspector_BeginRenderTracing(@__w, "/Map.aspx", 45105, 7, false); }
@__PageInspector_EndRenderTracing(@__w);
}
        
        /// <summary>
        /// Sets the master page, UTF-8 response encoding, no view state and no event validation. It
        /// then registers the two content templates. Their names, HeadContent and MainContent, must
        /// match ContentPlaceHolder ids in main.master, or the framework rejects the page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(map_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// The string resource pointer is set before the tree is built, because the render
        /// delegates wired by __BuildControlTree read slices from it. ValidateInput marks the
        /// request collections for validation, which then happens when the Request values are read
        /// during rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(map_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(map_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a constant that does not depend on the request or the instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 48652865;
        }
        
        /// <summary>
        /// Hands the request to the base page, which runs the page lifecycle that ends in the two
        /// render methods above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
