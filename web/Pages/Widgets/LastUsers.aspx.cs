/*
 * Checks that the user has the PartialAdmin role, then fills the public dt table from the
 * Web50LastSeenUsers query.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;



public class Lastusers : BaseControl
{
    public DataTable dt;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.PartialAdmin);
        dt = DB.ExecuteObject("Web50LastSeenUsers");
    }
}
