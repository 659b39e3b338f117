using System;
using System.Collections.Specialized;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using GARTATRO.Controllers;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
    /// <summary>
    /// The report editor (QueryBuilderReport.ascx on editreport.aspx?det=): the query builder holds the report's SQL;
    /// Execute runs it and shows its rows, Save stores it under the report's name, Save As stores a copy under a new title.
    /// </summary>
    public static class QuerybuilderReport
    {
        /// <summary>Gives the query builder the SQL that was posted in the SQL editor, and the editor the query builder's SQL.</summary>
        public static void Page_Load(object sender, EventArgs e, ref QueryBuilderControl QueryBuilderControl1, ref SqlEditor SQLEditor1)
        {
            if (QueryBuilderControl1.Page.IsPostBack) QueryBuilderControl1.QueryBuilder.SQL = SQLEditor1.Text;
            SQLEditor1.Text = QueryBuilderControl1.QueryBuilder.SQL;
        }

        public static void Init(ref QueryBuilderControl QueryBuilderControl1, ref string SQL)
        {
            QueryBuilderControl1.QueryBuilder.SQL = SQL;
        }

        /// <summary>Stores the SQL under the report's name (det) and title (reporttitle) once it runs; a standard report cannot be changed.</summary>
        public static void SaveQuery(ref string currenterror, ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl QueryBuilderControl1, Type type)
        {
            var report = ReportController.GetReport(HttpContext.Current.Request["det"]);
            if (report != null && ReportController.IsReadOnly(report))
            {
                currenterror = Tr.Do("A standard report cannot be changed: save a copy with Save As.");
            }
            else
            {
                ExecuteQuery(ref dbParams, ref javascript, ref repname, ref reptitle, ref run, ref QueryBuilderControl1, ref currenterror);
            }
            if (run) Store(repname, reptitle, QueryBuilderControl1.QueryBuilder.SQL);
            ScriptManager.RegisterStartupScript(QueryBuilderControl1.Page, type, "SaveQuery",
                "alert(" + JsonConvert.SerializeObject(run ? Tr.Do("The report has been saved.") : currenterror) + ");", true);
        }

        /// <summary>
        /// Stores a copy of the SQL as a new report titled item, and opens it in the editor. Its name comes from the title's
        /// letters and digits, numbered from 2 on when another report has that name already.
        /// </summary>
        public static void SaveAs(ref QueryBuilderControl QueryBuilderControl1, ref string item)
        {
            string basename = "web50rep" + Regex.Replace(item ?? "", @"\W", ""), name = basename;
            for (int copy = 2; ReportController.GetReport(name) != null; copy++) name = basename + copy;
            Store(name, item, QueryBuilderControl1.QueryBuilder.SQL);
            HttpContext.Current.Response.Redirect(General.PathPrefix() + "editreport.aspx?det=" + HttpUtility.UrlEncode(name));
        }

        /// <summary>Runs the SQL with the request's @parameters: its rows go into the page (javascript), an error to the query builder's SqlError.</summary>
        public static void ExecuteQuery(ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl QueryBuilderControl1, ref string currenterror)
        {
            var request = HttpContext.Current.Request;
            repname = request["det"];
            reptitle = request["reporttitle"];
            try
            {
                var rows = ReportController.RunQuery(QueryBuilderControl1.QueryBuilder.SQL, request.QueryString);
                javascript = "window.onload = function () { showReport(document.getElementById('reportrows'), "
                    + ReportController.GetJson(rows, 0, 1, new NameValueCollection()).Replace("</", "<\\/") + "); };";
                run = true;
            }
            catch (DbException ex)
            {
                currenterror = ex.Message;
                run = false;
                QueryBuilderControl1.RaiseSqlError(ex.Message, "", null);
            }
        }

        /// <summary>Shows the tables that the query reads.</summary>
        public static void OnSQLUpdated(object sender, EventArgs e, ref StatusBar statbar)
        {
            statbar.Message = Tr.Do("Tables: ") + string.Join(", ", ((QueryBuilderControl)sender).QueryBuilder.Tables);
        }

        /// <summary>Shows the error in the query, and where it is when that is known.</summary>
        public static void OnSQLError(object sender, string sql, string error, string errorToken, Pos errorTokenPos, ref StatusBar statbar)
        {
            statbar.Message = errorTokenPos == null ? error
                : error + " (" + errorToken + ", " + Tr.Do("line") + " " + errorTokenPos.Line + ", " + Tr.Do("column") + " " + errorTokenPos.Col + ")";
        }

        private static void Store(string name, string title, string sql)
        {
            var user = GARTATRO.User.Current();
            DB.ExecuteNonQuery("IF EXISTS (SELECT ReportName FROM tsysReports WHERE ReportName = @name) "
                + "UPDATE tsysReports SET ReportTitle = @title, ReportQuery = @query, LastSaved = GETDATE(), LastSavedBy = @by WHERE ReportName = @name "
                + "ELSE INSERT INTO tsysReports (ReportName, ReportTitle, ReportQuery, LastSaved, LastSavedBy) VALUES (@name, @title, @query, GETDATE(), @by)",
                new[] { DB.NewDBParameter("@name", name), DB.NewDBParameter("@title", string.IsNullOrEmpty(title) ? name : title),
                    DB.NewDBParameter("@query", sql), DB.NewDBParameter("@by", user.UserDomain + "\\" + user.UserName) });
        }
    }
}
