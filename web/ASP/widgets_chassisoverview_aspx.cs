/*
 * Renders the chassis summary widget as raw HTML. It first disables caching and applies the
 * asset-management role check, then fetches a table from DB.ExecuteObject("web50chassis", true).
 * For each row it writes one floating entry: an icon, a link to the report page, and the row's
 * Total in bold. Rows whose chassis text is "not scanned" link with @chassis=0. All other rows
 * pass their own chassistype. No server controls or view state take part.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

namespace ASP
{
    public class widgets_chassisoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            ContentType = "text/html";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // The role check comes before the query and before any markup is written.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Asset_management);
            DataTable data = DB.ExecuteObject("web50chassis", true);

            writer.Write("\r\n<div class=\"dragbox-content\">\r\n    ");
            // When the table has no rows, only the empty wrapper div is written.
            if (data.Rows.Count != 0)
            {
                foreach (DataRow dr in data.Rows)
                {
                    writer.Write("\r\n            <div style=\"float: left;padding-left:2px;padding-right:4px;\">\r\n                <img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/");
                    writer.Write(HttpUtility.HtmlEncode(dr["image"]));
                    writer.Write("\" width=\"10\" height=\"10\" />\r\n                ");
                    // The comparison lowercases the value first, so "Not Scanned" and "NOT
                    // SCANNED" also take this branch.
                    if (dr["chassis"].ToString().ToLowerInvariant() == "not scanned")
                    {
                        writer.Write("<a href=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=0&amp;title=Computers with chassis not scanned\">Not scanned</a>");
                    }
                    else
                    {
                        writer.Write("<a href=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("Report/report.aspx?det=Web50GetChassis&amp;@chassis=");
                        // Only the title is URL-encoded. For example, a chassis of "Mini Tower"
                        // yields title=Computers with chassis Mini+Tower, while the link text
                        // stays "Mini Tower".
                        writer.Write(HttpUtility.HtmlEncode(dr["chassistype"]));
                        writer.Write("&amp;title=Computers with chassis ");
                        writer.Write(HttpUtility.UrlEncode(dr["chassis"].ToString()));
                        writer.Write("\">");
                        writer.Write(HttpUtility.HtmlEncode(dr["chassis"]));
                        writer.Write("</a>\r\n                ");
                    }
                    writer.Write(": <b>");
                    writer.Write(HttpUtility.HtmlEncode(dr["Total"]));
                    writer.Write("</b>\r\n            </div>\r\n        ");
                }
            }
            writer.Write("\r\n</div>");
        }
    }
}
