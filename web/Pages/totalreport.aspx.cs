/*
 * Passes the total report page's load to GARTATRO.WS.TotalReport.Load after a role check against
 * Permission.All for the current user.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.Enums;
    

public partial class Totalreport : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {   
        GARTATRO.User.Current().CheckRoleRedirect(Permission.All);
        GARTATRO.WS.TotalReport.Load(sender, e);
    }
}
