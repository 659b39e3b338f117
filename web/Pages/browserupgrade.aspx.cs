/*
 * Page that runs a site access check on load and then stores a browser marker in session state. It
 * implements IRequiresSessionState so that the Session write is permitted.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class BrowserUpgrade : GARTATRO.NoViewStatePage, IRequiresSessionState
{

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }


    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        
        GARTATRO.General.CheckWebsiteAccess();
        // Stored as the string "2", not a number, so code that reads it gets a string back.
        Session["browser"] = "2";
    }
}
