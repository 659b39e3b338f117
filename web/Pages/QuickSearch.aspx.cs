/*
 * Runs a search procedure for the q request value and shows the matches as a list, or jumps
 * straight to goto.aspx when there is exactly one match. Page_Load fills the shared results table
 * and attaches two render delegates to the master page's HeadContent and MainContent controls. The
 * delegates run later, at render time, so they read whatever Page_Load left in results. Page
 * settings such as the master page and encoding are set in code before the page is built.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
public partial class QuickSearch : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState

{
    /// <summary>
    /// Shared between Page_Load and the render methods; it starts empty so that rendering works
    /// without a search.
    /// </summary>
    private DataTable results = new DataTable();

    /// <summary>
    /// Sets the master page and turns off view state and event validation in code, before the
    /// page's controls are created.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        Title = "";
        MasterPageFile = "~/main.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        //Access check
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AllowView);


        //quick search
        string searchterm = "";
        string filterterm = "";

        if (Request["q"] != null && Request["q"] != "")
        {
            // For q = "srv" the procedure gets "srv%" as a prefix pattern and "%srv%" as a
            // contains pattern.
            searchterm = Request["q"] + "%";
            filterterm = "%" + Request["q"] + "%";
            results = GARTATRO.DB.ExecuteObject("web50fullsearch", true,
                                     GARTATRO.DB.NewDBParameter("@q", searchterm),
                                     GARTATRO.DB.NewDBParameter("@qf", filterterm));
        }
        else
        {
            // With an empty query there are zero rows, so no redirect happens and the list shows
            // "0 items found".
            results = new DataTable();
        }

        //when results equal to one, user gets redirected immediately
        if (results.Rows.Count == 1)
        {
            DataRow row = results.Rows[0];
            // The query string uses a raw & here because it is a redirect URL, not HTML;
            // Response.Redirect ends the response, so rendering is skipped.
            Response.Redirect("goto.aspx?s=" + Server.UrlEncode(row["searchfield"].ToString()) + "&t=" + row["type"] + "&l=" + Server.UrlEncode(row["line1"].ToString()));
        }

        Master.FindControl("HeadContent").SetRenderMethodDelegate(RenderHeadContent);
        Master.FindControl("MainContent").SetRenderMethodDelegate(RenderMainContent);
    }

    private void RenderHeadContent(HtmlTextWriter writer, Control container)
    {
        // Adds the web version to the script URL, so the URL changes when the version changes.
        writer.Write("\n    <script src=\"" + ResolveUrl("~/js/JSON2.js?" + GARTATRO.General.GetWebversion(false)) + "\" type=\"text/javascript\" language=\"javascript\"></script>\n");
    }

    private void RenderMainContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n    ");
        // Starts partway into the master's markup and writes the HTML-encoded query, then a
        // closing quote entity and the result count.
        writer.Write(HttpUtility.HtmlEncode(Request["q"]));
        writer.Write("&quot; -\n                    ");
        writer.Write(results.Rows.Count);
        writer.Write("\n                    items found</td>\n          </tr>\n          <tr>\n            <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n              ");

        // The counter starts at 1, so rows 2, 4, 6 and so on get the "ne" class for alternating
        // rows.
        int count = 1;
        foreach (DataRow row in results.Rows)
        {
            // Values are URL-encoded, and each & is written as &amp; because the link sits inside
            // an href attribute.
            string link = "goto.aspx?s=" + HttpUtility.UrlEncode(row["searchfield"].ToString())
                        + "&amp;t=" + HttpUtility.HtmlEncode(row["type"])
                        + "&amp;l=" + HttpUtility.UrlEncode(row["line1"].ToString());

            writer.Write("\n              <tr ");
            if (count % 2 == 0)
            {
                writer.Write("class=\"ne\" ");
            }
            writer.Write(">\n                <td width=\"24\" height=\"24\" align=\"right\" valign=\"top\" class=\"lijntje\"><a href=\"" + link + "\"> <img src=\"");
            writer.Write(GARTATRO.General.MakeSearchImageOK(row["thumbnail"].ToString(), Convert.ToInt32(row["type"])));
            writer.Write("\" border=\"0\" /></a></td>\n                <td valign=\"top\" class=\"lijntje\"><a href=\"" + link + "\" class=\"clicklink\"> ");
            writer.Write(GARTATRO.General.MakeLineok(row["line1"].ToString(), Request["q"]));
            // For type "4" rows, the thumbnail value is shown in parentheses when it differs from
            // line1.
            if (row["Type"].ToString() == "4" && row["line1"].ToString() != row["Thumbnail"].ToString())
            {
                writer.Write("&nbsp;<span class=\"sml\">(");
                writer.Write(HttpUtility.HtmlEncode(row["Thumbnail"].ToString()));
                writer.Write(")</span>");
            }
            writer.Write("</a>&nbsp;<br />\n                  <span class=\"sml\"><a href=\"" + link + "\"> ");
            writer.Write(HttpUtility.HtmlEncode(row["line2"]));
            writer.Write("</a>&nbsp;</span></td>\n              </tr>\n              ");
            count++;
        }

        writer.Write("\n            </table></td>\n          </tr>\n        </table></td>\n      </tr>\n    </table>\n");
    }
}
