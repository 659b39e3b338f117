/*
 * Renders a widget holding a single button that links to helpdesk/NewTicket.aspx?tid=-5. It also
 * writes a script that, once the document is ready, sets the text of the element "WTitle" +
 * TabControlID in the top window to the translated "New ticket". Access first goes through
 * General.CheckWebsiteAccess. After that, the user needs either the asset-management role or agent
 * status.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

namespace ASP
{
    public class widgets_newticket_aspx : GARTATRO.BaseControl, System.Web.SessionState.IRequiresSessionState
    {
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            General.CheckWebsiteAccess();

            // Both tests must fail for the redirect to happen, so holding either permission is
            // enough. The noaccess link names both options.
            if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Asset_management) && !GARTATRO.User.Current().IsAgent())
            {
                Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.Asset_management) + "%20or%20Agent%20Permissions");
            }

            writer.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n        $('#WTitle");
            writer.Write(TabControlID);
            writer.Write("', window.top.document).text('");
            // The JavaScript encoding is used because the text lands inside a single-quoted script
            // string. The visible label further down uses Html encoding instead.
            writer.Write(Tr.Do("New ticket", Tr.TranslationEncoding.JavaScript));
            writer.Write("');\r\n    });\r\n    \r\n</script>\r\n<div class=\"dragbox-content\">\r\n    <div id=\"defnewtick\">\r\n        <a href=\"");
            writer.Write(General.PathPrefix());
            writer.Write("helpdesk/NewTicket.aspx?tid=-5\" class=\"btn\" style=\"width: 94%;\"><span style=\"float: left; margin-left: 18px; margin-top: 5px;\"><img alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/starnew.png\" width=\"48\" height=\"48\"/></span><span style=\"font-size: 16px; float: left; padding-bottom: 5px; margin-left: 5px; margin-top: 10px;\">");
            writer.Write(Tr.Do("New ticket", Tr.TranslationEncoding.Html));
            writer.Write("</span></a>\r\n    </div>\r\n</div>");
        }
    }
}
