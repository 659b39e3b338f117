/*
 * On each page load, copies the HTML-encoded offset and scheduleTime query-string values into
 * session state and clears the deploy wizard flag.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;



public partial class deployment_ScheduleActions : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {          
        string offset = Server.HtmlEncode(Request.QueryString["offset"]);
        string scheduleTime = Server.HtmlEncode(Request.QueryString["scheduleTime"]);
        // Setting the flag to null means later reads of DeployWizardActive in this session see
        // null.
        HttpContext.Current.Session["DeployWizardActive"] = null;
        HttpContext.Current.Session["ScheduleDate"] = scheduleTime;
        HttpContext.Current.Session["scheduleOffset"] = offset;
    }
}
