/*
 * On postback, after the role check, writes JSON whose AddedRows holds the posted selectedrss
 * value. Error is set when that value is empty. A first request writes nothing.
 */
using GARTATRO.WS.Exclude;
using GARTATRO;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Widgets_RSS_search : GARTATRO.NoViewStatePage
{
    protected HtmlForm frmrsssearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Asset_management);

        if (IsPostBack)
        {
            JsReturnObject ret = new JsReturnObject();
            ret.AddedRows.Add(new[] { Request["selectedrss"].ToString() });
            if (Request["selectedrss"] == "")
            {
                ret.Error = true;
            }
            Response.Write(ret.GetJson());
        }
    }
}
