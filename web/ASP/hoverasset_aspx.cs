// ASP.hoverasset_aspx, whose handler part stands in hoverasset_aspx.handler-and-edittab_aspx.cs: the
// page class's constructor, control tree and render methods for ~/hoverasset.aspx, the asset hover popup.
namespace ASP {
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    [CompilerGlobalScopeAttribute()]
    public partial class hoverasset_aspx {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [DebuggerNonUserCodeAttribute()]
        public hoverasset_aspx() {
            this.AppRelativeVirtualPath = "~/hoverasset.aspx";
            if ((hoverasset_aspx.@__initialized == false)) {
                hoverasset_aspx.@__stringResource = this.ReadStringResource();
                hoverasset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/hoverasset.aspx",
                        "~/hoverasset.aspx.cs"});
                hoverasset_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelp" + 
                    "ers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Cultur" + 
                    "e=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlTableRow @__BuildControlassetrelationsdiv() {
            HtmlTableRow @__ctrl;
            @__ctrl = new HtmlTableRow();
            this.@assetrelationsdiv = @__ctrl;
            @__ctrl.ID = "assetrelationsdiv";
            HtmlTableCell @__ctrl1;
            @__ctrl1 = new HtmlTableCell();
            @__ctrl1.Controls.Add(new LiteralControl("Relations:"));
            @__ctrl.Cells.Add(@__ctrl1);
            HtmlTableCell @__ctrl2;
            @__ctrl2 = new HtmlTableCell();
            @__ctrl2.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control2));
            @__ctrl.Cells.Add(@__ctrl2);
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            foreach (DataRow relation in dsAssetRelations.Rows) {
                @__w.Write(HttpUtility.HtmlEncode(relation["AssetName"]));
                @__w.Write("<br />");
            }
        }
        
        [DebuggerNonUserCodeAttribute()]
        private HtmlTableRow @__BuildControluserrelationsdiv() {
            HtmlTableRow @__ctrl;
            @__ctrl = new HtmlTableRow();
            this.@userrelationsdiv = @__ctrl;
            @__ctrl.ID = "userrelationsdiv";
            HtmlTableCell @__ctrl1;
            @__ctrl1 = new HtmlTableCell();
            @__ctrl1.Controls.Add(new LiteralControl("Users:"));
            @__ctrl.Cells.Add(@__ctrl1);
            HtmlTableCell @__ctrl2;
            @__ctrl2 = new HtmlTableCell();
            @__ctrl2.Controls.Add(this.@__BuildControlrelationsrepeateruser());
            @__ctrl.Cells.Add(@__ctrl2);
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private Repeater @__BuildControlrelationsrepeateruser() {
            Repeater @__ctrl;
            @__ctrl = new Repeater();
            this.@relationsrepeateruser = @__ctrl;
            @__ctrl.ItemTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControl__control3));
            @__ctrl.ID = "relationsrepeateruser";
            return @__ctrl;
        }
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.Control @__ctrl) {
            DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = new DataBoundLiteralControl(2, 1);
            @__ctrl1.SetStaticString(0, "\r\n        ");
            @__ctrl1.SetStaticString(1, "<br />");
            @__ctrl1.DataBinding += new System.EventHandler(this.@__DataBinding__control4);
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        public void @__DataBinding__control4(object sender, System.EventArgs e) {
            DataBoundLiteralControl target;
            target = ((DataBoundLiteralControl)(sender));
            RepeaterItem Container;
            Container = ((RepeaterItem)(target.BindingContainer));
            DataRowView user = (DataRowView)Container.DataItem;
            target.SetDataBoundString(0, HttpUtility.HtmlEncode(user["Displayname"] + " (" + user["Domain"] + "\\" + user["Username"] + ")"));
        }
        
        [DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(hoverasset_aspx @__ctrl) {
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControlassetrelationsdiv());
            @__parser.AddParsedSubObject(this.@__BuildControluserrelationsdiv());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            if ((ItemData.Rows.Count == 0)) {
                @__w.Write("<div class=\"hoverasset\">Asset not found.</div>");
                return;
            }
            DataRow asset = ItemData.Rows[0];
            @__w.Write("<div class=\"hoverasset\">\r\n<table>\r\n  <tr><td><img src=\"");
            @__w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(HttpUtility.HtmlEncode(asset["AssetTypeIcon48"]));
            @__w.Write("\" /></td><td><b>");
            @__w.Write(HttpUtility.HtmlEncode(asset["AssetName"]));
            @__w.Write("</b><br />");
            @__w.Write(HttpUtility.HtmlEncode(asset["AssetTypename"]));
            @__w.Write("</td></tr>\r\n  <tr><td>IP address:</td><td>");
            @__w.Write(HttpUtility.HtmlEncode(asset["IPAddress"]));
            @__w.Write("</td></tr>\r\n  <tr><td>Domain:</td><td>");
            @__w.Write(HttpUtility.HtmlEncode(asset["Domain"]));
            @__w.Write("</td></tr>\r\n  <tr><td>Model:</td><td>");
            @__w.Write(HttpUtility.HtmlEncode(asset["Manufacturer"] + " " + asset["Model"]));
            @__w.Write("</td></tr>\r\n  <tr><td>Serial number:</td><td>");
            @__w.Write(HttpUtility.HtmlEncode(asset["Serialnumber"]));
            @__w.Write("</td></tr>\r\n  <tr><td>Description:</td><td>");
            @__w.Write(HttpUtility.HtmlEncode(asset["Description"]));
            @__w.Write("</td></tr>\r\n  <tr><td>Last seen:</td><td>");
            if ((asset["Lastseen"] != DBNull.Value)) {
                @__w.Write(((DateTime)asset["Lastseen"]).ToString(GARTATRO.User.Current().DateFormat + " " + GARTATRO.User.Current().DateFormatTime));
            }
            @__w.Write("</td></tr>\r\n");
            foreach (DataRow user in lastlogon.Rows) {
                @__w.Write("  <tr><td>Last user:</td><td>");
                @__w.Write(HttpUtility.HtmlEncode(user["Displayname"] + " (" + user["Userdomain"] + "\\" + user["Username"] + ")"));
                @__w.Write("</td></tr>\r\n");
            }
            if ((children > 0)) {
                @__w.Write("  <tr><td>Children:</td><td>");
                @__w.Write(children);
                @__w.Write("</td></tr>\r\n");
            }
            if (inlocation) {
                @__w.Write("  <tr><td>Location:</td><td>Placed on a location map</td></tr>\r\n");
            }
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n</table>\r\n</div>\r\n");
        }
    }
}
