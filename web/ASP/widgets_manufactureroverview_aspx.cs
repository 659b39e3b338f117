/*
 * Renders a widget for admins that lists manufacturers and their asset totals as an HTML table.
 * Render first turns off caching and checks the current user's role, then runs a named database
 * query and writes one table row for each manufacturer. Each row links to a report filtered by
 * that vendor. View state and event validation are switched off in FrameworkInitialize, before any
 * rendering.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;


namespace ASP {
    public class widgets_manufactureroverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {

        public widgets_manufactureroverview_aspx()
        {
            AppRelativeVirtualPath = "~/Widgets/ManufacturerOverview.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            Response.ContentType = "text/html";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            // Turns on ASP.NET request validation, so form, query and cookie values are checked
            // for markup when they are later read.
            Request.ValidateInput();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // The role check runs before the query, so no data is read or written until it
            // returns.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.PartialAdmin);
            DataTable manufacturers = DB.ExecuteObject("web50manufactureroverview", true);

            writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"widget2table\" width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        ");
            foreach (DataRow row in manufacturers.Rows)
            {
                string vendor = row["Vendor"].ToString();
                writer.Write("\r\n            <tr>\r\n               <td width=\"20\" align=\"left\" ><img src=\"images/vendor.png\" width=\"16\" height=\"16\" hspace=\"2\" /></td>\r\n              <td align=\"left\" ><a href=\"");
                writer.Write(General.PathPrefix());
                writer.Write("Report/report.aspx?det=web50getbymanufacturer&amp;title=Assets from ");
                // The vendor is URL-encoded for both the title and the parameter. For example,
                // "A&B" becomes "A%26B", so its ampersand cannot split the query string.
                writer.Write(HttpUtility.UrlEncode(vendor));
                writer.Write("&amp;@manufacturer=");
                writer.Write(HttpUtility.UrlEncode(vendor));
                writer.Write("\">");
                // An empty vendor shows "Unknown" as the link text, but the link still sends an
                // empty manufacturer parameter.
                if (vendor != "")
                {
                    writer.Write(HttpUtility.HtmlEncode(row["Vendor"]));
                }
                else
                {
                    writer.Write("Unknown");
                }
                writer.Write("</a></td>\r\n                <td align=\"right\" width=\"50\" >");
                writer.Write(HttpUtility.HtmlEncode(row["Total"]));
                writer.Write("</td>\r\n            </tr>\r\n        ");
            }
            writer.Write("\r\n    </table>\r\n</div>");
        }
    }
}
