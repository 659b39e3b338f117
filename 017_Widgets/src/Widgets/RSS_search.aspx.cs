using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.WS.Exclude;



public class Widgets_RSS_search : NoViewStatePage
{
    protected HtmlForm frmrsssearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Enums.Permission.PartialAdmin);
        if (IsPostBack)
        {
            JsReturnObject f = new JsReturnObject();
            if (Request["selectedrss"] == "")
            {
                f.Error = true;
            }
            f.AddedRows.Add(new string[] { Request["selectedrss"].ToString() });
            Response.Write(f.GetJson());
        }
    }
}
