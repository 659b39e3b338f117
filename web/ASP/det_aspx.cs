/*
 * Renders an asset detail fragment as a bare HTML table. It first checks the user's permission,
 * then builds a stored procedure name from the subdet query value, runs it with the assetid value
 * and writes the resulting DataTable. With long=1, each column of each record becomes a
 * caption/value line. Otherwise a header row of captions is followed by one row per record, each
 * led by an icon cell. IsDateColumn decides which captions are headed Date and formatted with the
 * user's date format.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;

namespace ASP
{
    public class det_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
    {
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)HttpContext.Current.Profile; }
        }

        /// <summary>
        /// Returning false stops ASP.NET from wiring handlers such as Page_Load by name, so all
        /// output comes from Render.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }

        protected global_asax ApplicationInstance
        {
            get { return (global_asax)HttpContext.Current.ApplicationInstance; }
        }

        /// <summary>
        /// Sets the content type and encoding and turns off view state and event validation before
        /// the lifecycle runs; ValidateInput subjects later reads of the request collections to
        /// request validation.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            ContentType = "text/html";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();
            Request.ValidateInput();
        }

        /// <summary>
        /// Case-insensitive match against six captions, spaced and unspaced; for example "Last
        /// Seen" lowers to "last seen" and returns true, while "Seen" returns false.
        /// </summary>
        private static bool IsDateColumn(string caption)
        {
            switch (caption.ToLowerInvariant())
            {
                case "lastseen":
                case "last scanned":
                case "last changed":
                case "lastchanged":
                case "last seen":
                case "lastscanned":
                    return true;
                default:
                    return false;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Runs before any query or output, so a user who fails the check gets no data.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.NotAllowed);

            string subdet = Request["subdet"] ?? string.Empty;
            // Only the letters, digits and underscores of subdet are appended to the prefix; for
            // example subdet "users;x" gives Web50hwusersx, and a missing subdet gives the bare
            // prefix.
            string procedure = "Web50hw" + new string(Array.FindAll(subdet.ToCharArray(), c => char.IsLetterOrDigit(c) || c == '_'));
            // assetid is passed as a parameter value, not as part of the procedure name.
            DataTable datas = GARTATRO.DB.ExecuteObject(procedure, true, new IDbDataParameter[] {
                GARTATRO.DB.NewDBParameter("@assetid", Request["assetid"])});

            writer.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"0\">\n");

            // long=1 selects the vertical layout; any other value, or none, selects the grid.
            if (Request["long"] == "1")
            {
                writer.Write("\n  <tr>\n    <td>\n\t<table border=\"0\" cellpadding=\"1\" cellspacing=\"1\">\n\t  ");
                foreach (DataRow row in datas.Rows)
                {
                    // Reset for each record, so the striping restarts at each record's first
                    // field.
                    int i = 1;
                    foreach (DataColumn column in datas.Columns)
                    {
                        // The notscanned column is left out of the vertical listing; other
                        // captions and values are HTML-encoded.
                        if (column.Caption.ToLowerInvariant() != "notscanned")
                        {
                            writer.Write("\n              <tr ");
                            // Even counts get class ne, so the second, fourth and later lines are
                            // shaded.
                            if (i % 2 == 0)
                            {
                                writer.Write("class=\"ne\"");
                            }
                            writer.Write(">\n                <td align=\"right\" class=\"lijntje\"><b>");
                            writer.Write(HttpUtility.HtmlEncode(column.Caption));
                            writer.Write(":</b>&nbsp;</td>\n                <td class=\"lijntje\">");
                            writer.Write(HttpUtility.HtmlEncode(row[column.Caption]));
                            writer.Write("&nbsp;</td>\n              </tr>\n              ");
                            i++;
                        }
                    }
                }
                writer.Write("\n    </table></td>\n  </tr>");
            }
            else
            {
                writer.Write("\n  <tr>\n    <td>");
                int i = 1;
                writer.Write("\n    <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n      <tr><td width=\"16\" class=\"sorttable_nosort\">&nbsp;</td>\n      ");

                // Ends as the final column, which decides below whether any data rows are written.
                DataColumn lastcolumn = null;
                foreach (DataColumn column in datas.Columns)
                {
                    lastcolumn = column;
                    writer.Write("\n        <td valign=\"middle\" class=\"tblcell\">");
                    // Every date column gets the header Date instead of its own caption.
                    if (IsDateColumn(column.Caption))
                    {
                        writer.Write("Date");
                    }
                    else
                    {
                        writer.Write(HttpUtility.HtmlEncode(column.Caption));
                    }
                    writer.Write("</td>\n\t\t");
                }
                writer.Write("\n        </tr>\t\t\n     ");

                foreach (DataRow row in datas.Rows)
                {
                    // The test uses the last column, so it gives the same result for every record:
                    // when that column is notscanned, only the header row appears.
                    if (lastcolumn.Caption.ToLowerInvariant() != "notscanned")
                    {
                        writer.Write("\t\n              <tr ");
                        if (i % 2 == 0)
                        {
                            writer.Write("class=\"ne\"");
                        }
                        writer.Write(">\n\t\t      <td width=\"16\" class=\"lijntje\">\n              ");
                        // Users with Disabled True get the disabled-user icon, and every other
                        // case uses images/<subdet>.gif. If the row has no Disabled column or
                        // subdet is missing, the lookup throws and the catch writes the same
                        // generic icon.
                        try
                        {
                            if (Request["subdet"].ToLowerInvariant() == "users" && row["Disabled"].ToString() == "True")
                            {
                                writer.Write("\n                   <img src=\"");
                                writer.Write(GARTATRO.General.PathPrefix());
                                writer.Write("images/userdis.gif\" width=\"16\" height=\"16\" />\n\t\t        ");
                            }
                            else
                            {
                                writer.Write("\n                    <img src=\"");
                                writer.Write(GARTATRO.General.PathPrefix());
                                writer.Write("images/");
                                writer.Write(HttpUtility.HtmlEncode(Request["subdet"]));
                                writer.Write(".gif\" />");
                            }
                        }
                        catch (Exception)
                        {
                            writer.Write("\n                <img src=\"");
                            writer.Write(GARTATRO.General.PathPrefix());
                            writer.Write("images/");
                            writer.Write(HttpUtility.HtmlEncode(Request["subdet"]));
                            writer.Write(".gif\" />\n\t\t\t    ");
                        }
                        writer.Write("</td>\n\t\t    ");

                        foreach (DataColumn column in datas.Columns)
                        {
                            writer.Write("\t\t  \n            <td class=\"lef\">");
                            if (IsDateColumn(column.Caption))
                            {
                                // Date values are cast to DateTime and formatted with the current
                                // user's date format string, without HTML encoding.
                                writer.Write(((DateTime)row[column.Caption]).ToString(GARTATRO.User.Current().DateFormat.ToString()));
                                writer.Write("\n            ");
                            }
                            else
                            {
                                writer.Write(HttpUtility.HtmlEncode(row[column.Caption]));
                                writer.Write("&nbsp;");
                            }
                            writer.Write("</td>\n\t\t    ");
                        }
                        writer.Write("\n            </tr>");
                        // Counts only rows that were written, so shading alternates by displayed
                        // record.
                        i++;
                    }
                }
                writer.Write("\n    </table></td>\n  </tr>");
            }

            writer.Write("\n</table>\n\n\n");
        }
    }
}
