namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    
    
    // The generated half of scanning_scanningmethods_scanningtargets_aspx: its constructor, control tree and render method.
    public partial class scanning_scanningmethods_scanningtargets_aspx : System.Web.SessionState.IRequiresSessionState {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_scanningmethods_scanningtargets_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/ScanningTargets.aspx";
            if ((ASP.scanning_scanningmethods_scanningtargets_aspx.@__initialized == false)) {
                ASP.scanning_scanningmethods_scanningtargets_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/Scanning/ScanningMethods/ScanningTargets.aspx";
                ASP.scanning_scanningmethods_scanningtargets_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.scanning_scanningmethods_scanningtargets_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(scanning_scanningmethods_scanningtargets_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n<table class=\"configtable\">\r\n");
            this.@__RenderTargets(@__w, "IP range", "IPrange", IPRanges);
            this.@__RenderTargets(@__w, "Domain", "ActiveScanning", Domains);
            @__w.Write("</table>\r\n");
        }
        
        private void @__RenderTargets(System.Web.UI.HtmlTextWriter @__w, string title, string type, DataTable targets) {
            @__w.Write("    <tr><th>" + title + "</th><th>Scan server</th><th></th></tr>\r\n");
            foreach (DataRow target in targets.Rows) {
                @__w.Write("    <tr><td>");
                @__w.Write(HttpUtility.HtmlEncode(target["Target"]));
                @__w.Write("</td><td>");
                @__w.Write(HttpUtility.HtmlEncode(target["Servername"]));
                @__w.Write("</td><td><a href=\"ShowOptions.aspx?type=" + type + "&amp;id=" + target["ID"] + "\">Options</a> ");
                @__w.Write("<a href=\"IpRangeSchedule.aspx?type=" + type + "&amp;id=" + target["ID"] + "\">Schedule</a></td></tr>\r\n");
            }
        }
    }
}
