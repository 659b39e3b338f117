using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.WS.Exclude;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// The reports (tsysReports). A standard report has no query of its own: it runs the schema's named query of
    /// its name and cannot be changed. The others run the SQL that the report editor saved. A report runs with
    /// the @parameters that its query names, their values taken from the request (@name=value).
    /// </summary>
    public static class ReportController
    {
        /// <summary>All reports (ReportName, ReportTitle), by title.</summary>
        public static DataTable GetReports()
        {
            return DB.ExecuteDataset("SELECT ReportName, ReportTitle FROM tsysReports ORDER BY ReportTitle");
        }

        /// <summary>The report's row (ReportName, ReportTitle, ReportQuery, LastSaved, LastSavedBy); null when there is none.</summary>
        public static DataRow GetReport(string name)
        {
            var report = DB.ExecuteDataset("SELECT ReportName, ReportTitle, ReportQuery, LastSaved, LastSavedBy FROM tsysReports WHERE ReportName = @name",
                DB.NewDBParameter("@name", name ?? ""));
            return report.Rows.Count > 0 ? report.Rows[0] : null;
        }

        public static bool IsReadOnly(DataRow report)
        {
            return report["ReportQuery"] == DBNull.Value;
        }

        /// <summary>The report's SQL: its own, or the named query of a standard report.</summary>
        public static string GetQuery(DataRow report)
        {
            string query;
            if (!IsReadOnly(report)) return report["ReportQuery"].ToString();
            return DB.GetProcedures().TryGetValue(report["ReportName"].ToString(), out query) ? query : "";
        }

        public static DataTable RunReport(DataRow report, NameValueCollection values)
        {
            if (!IsReadOnly(report)) return RunQuery(GetQuery(report), values);
            return DB.ExecuteObject(report["ReportName"].ToString(), false, GetParameters(GetQuery(report), values));
        }

        /// <summary>Runs SQL with the values of the @parameters that it names (NULL for those that values lacks).</summary>
        public static DataTable RunQuery(string sql, NameValueCollection values)
        {
            return DB.ExecuteDataset(sql, GetParameters(sql, values));
        }

        private static IDbDataParameter[] GetParameters(string sql, NameValueCollection values)
        {
            return Regex.Matches(sql, @"(?<![@\w])@\w+").Cast<Match>().Select(match => match.Value).Distinct(StringComparer.OrdinalIgnoreCase)
                .Select(name => DB.NewDBParameter(name, values[name])).ToArray();
        }

        /// <summary>The @parameters among the values, as a report's address carries them ("&amp;@name=value" each).</summary>
        public static string GetUrlParameters(NameValueCollection values)
        {
            return string.Concat(values.AllKeys.Where(key => key != null && key.StartsWith("@"))
                .Select(key => "&@" + HttpUtility.UrlEncode(key.Substring(1)) + "=" + HttpUtility.UrlEncode(values[key])));
        }

        /// <summary>
        /// A report's rows as the report pages read them: Emsg the number of rows that pass the filters (a text that
        /// the value of the column of that name holds), fixedhead the table head (the column names, then a filter
        /// box each) and AddedRows the rows of the page (top rows a page; top 0: all).
        /// </summary>
        public static string GetJson(DataTable rows, int top, int page, NameValueCollection filters)
        {
            var columns = rows.Columns.Cast<DataColumn>().ToList();
            var shown = rows.Rows.Cast<DataRow>().Where(row => columns.All(column => string.IsNullOrEmpty(filters[column.ColumnName])
                || row[column].ToString().IndexOf(filters[column.ColumnName], StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            var json = new ReportJson { Emsg = shown.Count.ToString() };
            json.fixedhead = "<tr>" + string.Concat(columns.Select(column => "<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>")) + "<th></th></tr><tr>"
                + string.Concat(columns.Select(column => "<td><input type=\"text\" class=\"filtercol\" id=\"" + HttpUtility.HtmlAttributeEncode(column.ColumnName)
                    + "\" value=\"" + HttpUtility.HtmlAttributeEncode(filters[column.ColumnName]) + "\" /></td>")) + "<td></td></tr>";
            foreach (var row in top > 0 ? shown.Skip((Math.Max(page, 1) - 1) * top).Take(top) : shown)
            {
                json.AddedRows.Add(row.ItemArray.Select(value => value.ToString()).ToArray());
            }
            return json.GetJson();
        }

        private class ReportJson : JsReturnObject
        {
            public string fixedhead { get; set; }
        }
    }
}
