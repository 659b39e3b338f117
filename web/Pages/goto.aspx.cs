/*
 * Hands the goto page's load to GARTATRO.WS.Goto.Load with the original sender and event
 * arguments, after the current user's website access check.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using Newtonsoft.Json;

public partial class Gotopage : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.Goto.Load(sender, e);
    }
}
