using System;
using System.Data.Common;
using System.Web;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

/// <summary>
/// The rows of a report as JSON (ReportJson.aspx?det=&amp;top=&amp;page=, with the report's @parameters; filters
/// posted by column name): those of ReportController.GetJson, or Error and the message.
/// </summary>
public class Reportjson : NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.ViewReports);
        if (Request["det"] == "web50scannedlicensekeys")
        {
            GARTATRO.User.Current().CheckRoleRedirect(Permission.EditLicense);
        }
        int top, page;
        int.TryParse(Request["top"], out top);
        int.TryParse(Request["page"], out page);
        var report = ReportController.GetReport(Request["det"]);
        try
        {
            Response.Write(report == null ? new JsReturnObject { Error = true, Emsg = HttpUtility.HtmlEncode("The report " + Request["det"] + " does not exist.") }.GetJson()
                : ReportController.GetJson(ReportController.RunReport(report, Request.QueryString), top, page, Request.Form));
        }
        catch (DbException ex)
        {
            Response.Write(new JsReturnObject { Error = true, Emsg = HttpUtility.HtmlEncode(ex.Message) }.GetJson());
        }
    }
}
