/*
 * Shows either an add/edit form for a helpdesk email action or the full action list, chosen by the
 * "action" query value. For edit, the load step reads the "id" query value, keeps it in
 * HelpdeskEmailActionID and fills the form from the stored action. The list case reads every
 * htblemailactions row ordered by title. Pre-render repeats the mode check to build the toolbar,
 * and the delete link reuses the id kept at load.
 */
using System;

using Ralvorix.Web.Controls;
using Ralvorix.Web.UI.GroupedTable;


public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : lsPageBase
{
    protected void Page_Load(object sender, EventArgs e)
    {
        StringType action = new StringType(Request.QueryString["action"]);
        // For "add" the form stays empty; any other or missing value shows the list.
        if ((action == "add") || (action == "edit"))
        {
            if (action == "edit")
            {
                IntType emailActionID = new IntType(Request.QueryString["id"]);
                this.HelpdeskEmailActionID.Value = emailActionID.ToString();

                // For an id of zero or below, the id is still stored but the form is left blank.
                if (emailActionID > 0)
                {
                    Ralvorix.Licensing.HelpdeskEmailAction emailAction = new Ralvorix.Licensing.HelpdeskEmailAction(emailActionID);

                    tbTitle.Text = emailAction.Title;

                    tbEmail.Text = emailAction.EmailAddress;

                    tbAutomationAssetlist.RelatedValue = emailAction.AssetlistId.ToString();
                    tbAutomationAssetlist.Text = emailAction.Assetlist;

                    cbHelpdeskAccounts.SelectedValue = emailAction.AccountNumber.ToString();
                    cbLoginAccount.ImapAccountID = emailAction.ImapAccountId;
                }
            }
        }
        else
        {
            emailactions = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblemailactions ORDER BY title");
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        StringType action = new StringType(Request.QueryString["action"]);
        if ((action == "add") || (action == "edit"))
        {
            this.SetToolbarGridTitle("addedit");

            this.ToolBarItemAdd("Save", true, "SaveHelpdeskAction();", "save.gif", "save.gif");
            this.ToolBarItemAdd("Back", true, "location.href='helpdeskemailactions.aspx';", "back.gif", "back.gif");
            if (action == "edit")
            {
                // Confirming opens the list page with deleteid set to the kept id.
                this.ToolBarItemAdd("delete", false, "if (confirm('Delete Email Action?')) {location.href='helpdeskemailactions.aspx?deleteid=" + this.HelpdeskEmailActionID.Value + "';}", "delete.gif", "delete.gif");
            }
        }
    }
}
