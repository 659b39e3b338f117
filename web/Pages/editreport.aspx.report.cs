using System;
using System.Web;
using GARTATRO.Controllers;

/// <summary>The report editor (det): the report's SQL in the query builder, its title, when and by whom it was last saved, and the way back to it.</summary>
public partial class editreport
{
    /// <summary>Gives the query builder the report's SQL before it starts (its Init).</summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        var report = ReportController.GetReport(Request["det"]);
        if (report != null) QueryBuilder1.SQL = ReportController.GetQuery(report);
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        var report = ReportController.GetReport(Request["det"]);
        reporttitle = report != null ? report["ReportTitle"].ToString() : Request["det"];
        if (report != null && report["LastSaved"] != DBNull.Value)
        {
            var user = GARTATRO.User.Current();
            lastsaved = ((DateTime)report["LastSaved"]).ToString(user.DateFormat + " " + user.DateFormatTime);
            lastsavedby = report["LastSavedBy"].ToString();
        }
        prevlink = GARTATRO.General.PathPrefix() + "reporttest.aspx?det=" + HttpUtility.UrlEncode(Request["det"]) + ReportController.GetUrlParameters(Request.QueryString);
    }
}
