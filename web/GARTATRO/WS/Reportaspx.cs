using System;
using System.Data;
using System.Data.Common;
using System.Web;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    /// <summary>The report page: the report asked for (det), its title, its @parameters and the address of its rows.</summary>
    public static class Reportaspx
    {
        public static void Report_Load(object sender, EventArgs e, ref string url, ref string title, ref string reportname, ref string dbparams, ref bool isreadonly, ref DataTable dschanges, ref int licensedAssets)
        {
            var request = HttpContext.Current.Request;
            licensedAssets = General.CountAssets();
            var report = ReportController.GetReport(request["det"]);
            if (report == null) return;
            reportname = report["ReportName"].ToString();
            title = string.IsNullOrEmpty(request["title"]) ? report["ReportTitle"].ToString() : request["title"];
            dbparams = ReportController.GetUrlParameters(request.QueryString);
            isreadonly = ReportController.IsReadOnly(report);
            url = General.PathPrefix() + "ReportJson.aspx?det=" + HttpUtility.UrlEncode(reportname) + dbparams;
            try
            {
                dschanges = ReportController.RunReport(report, request.QueryString).Clone();
            }
            catch (DbException)
            {
                dschanges = new DataTable();
            }
        }
    }
}
