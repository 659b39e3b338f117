/*
 * Loads scan status for the page. GARTATRO.WS.Scanstatus.Load fills the public Inprogress,
 * Placeinqueue and Serverdown fields through out parameters, and the page then reads them.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using GARTATRO;
using GARTATRO.Enums;
using System.Linq;
using GARTATRO;

public partial class scanstatus : GARTATRO.NoViewStatePage
{
    public bool Inprogress = false;
    public int Placeinqueue = 0;
    public bool Serverdown = false;
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no current user, the response is cleared and ended empty, before any role check
        // runs.
        if (GARTATRO.User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }
        GARTATRO.User.Current().CheckRoleRedirect(Permission.All);
        GARTATRO.WS.Scanstatus.Load(sender, e,out Inprogress, out Placeinqueue, out Serverdown);
    }
}
