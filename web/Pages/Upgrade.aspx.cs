/*
 * Records an update check and starts an update on request: with action=lastupdatecheck, after the
 * website access check, it stamps tsysconfig and calls UpdateController.Update for
 * UpdateItem.Savio.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using Newtonsoft.Json;

public partial class Upgrade : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        if (Request["action"] == "lastupdatecheck")
        {
            // The timestamp is written before the update call, so it is stored even if that call
            // throws.
            DB.ExecuteNonQuery("update tsysconfig set LastUpdateCheck = getdate()");
            UpdateController.Update(UpdateItem.Savio);
        }
    }
}
