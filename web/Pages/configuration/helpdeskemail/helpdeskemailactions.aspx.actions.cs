using System;
using System.Data;
using System.Web.UI.WebControls;
using GARTATRO;
using Ralvorix.Licensing;
using Ralvorix.Web.Controls;

public partial class configuration_HelpdeskEmail_HelpdeskEmailActions
{
    protected HiddenField HelpdeskEmailActionID;

    protected TextBox tbTitle;

    protected TextBox tbEmail;

    protected RelatedTextBox tbAutomationAssetlist;

    protected DropDownList cbHelpdeskAccounts;

    protected ImapAccountList cbLoginAccount;

    /// <summary>The email actions that the page lists when it shows no form.</summary>
    public DataTable emailactions;

    /// <summary>The helpdesk accounts to choose from: the helpdesk users.</summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        foreach (DataRow user in DB.ExecuteDataset("SELECT userid, name FROM htblusers ORDER BY name").Rows)
        {
            cbHelpdeskAccounts.Items.Add(new ListItem(user["name"].ToString(), user["userid"].ToString()));
        }
    }

    /// <summary>The toolbar's actions: Save (SaveHelpdeskAction() posts the form) stores it and goes back to the list; ?deleteid= deletes.</summary>
    protected void Page_PreLoad(object sender, EventArgs e)
    {
        if (Request.QueryString["deleteid"] != null) HelpdeskEmailAction.Delete(new IntType(Request.QueryString["deleteid"]));
        if (!IsPostBack) return;
        var emailAction = new HelpdeskEmailAction(new IntType(HelpdeskEmailActionID.Value));
        emailAction.Title = tbTitle.Text;
        emailAction.EmailAddress = tbEmail.Text;
        emailAction.AssetlistId = new IntType(tbAutomationAssetlist.RelatedValue);
        emailAction.Assetlist = tbAutomationAssetlist.Text;
        emailAction.AccountNumber = new IntType(cbHelpdeskAccounts.SelectedValue);
        emailAction.ImapAccountId = cbLoginAccount.ImapAccountID;
        emailAction.Save();
        Response.Redirect("helpdeskemailactions.aspx");
    }
}
