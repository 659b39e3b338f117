using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Enums;

/// <summary>
/// Edits a dashboard tab (tsysWebTabs, the tabs that the Dashboard widget lists) in the dashboard's popup:
/// TabID names the tab, none adds one. A user edits his own tabs; with MainPageConfiguration he also edits
/// the global tabs and sets whether a tab is global (shown to all users). The form posts back to the page;
/// its delete link posts it back with deletetab=1, which removes the tab.
/// </summary>
public class EditTab : Page
{
    protected TextBox txtTabs;
    protected HiddenField txtTabID;
    protected CheckBox isGlobal;
    protected Panel globalConfig;
    protected HtmlForm form1;

    protected void Page_Init(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        globalConfig.Visible = GARTATRO.User.Current().IsInRole(Permission.MainPageConfiguration);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        var user = GARTATRO.User.Current();
        if (!IsPostBack)
        {
            var tab = DB.ExecuteDataset("SELECT TabID, Tabname, IsGlobal FROM tsysWebTabs WHERE TabID = @id AND (IsGlobal = 1 OR (Userdomain = @domain AND Username = @name))",
                DB.NewDBParameter("@id", Request["TabID"]), DB.NewDBParameter("@domain", user.UserDomain), DB.NewDBParameter("@name", user.UserName));
            if (tab.Rows.Count > 0)
            {
                txtTabID.Value = tab.Rows[0]["TabID"].ToString();
                txtTabs.Text = tab.Rows[0]["Tabname"].ToString();
                isGlobal.Checked = (bool)tab.Rows[0]["IsGlobal"];
            }
            ClientScript.RegisterClientScriptBlock(GetType(), "DeleteTab", "function DeleteTab(link) { var form = document.getElementById('" + form1.ClientID + "'); form.deletetab.value = '1'; form.submit(); }", true);
            ClientScript.RegisterHiddenField("deletetab", "");
            return;
        }

        var parameters = new[] { DB.NewDBParameter("@id", txtTabID.Value), DB.NewDBParameter("@domain", user.UserDomain), DB.NewDBParameter("@name", user.UserName),
            DB.NewDBParameter("@tabname", txtTabs.Text), DB.NewDBParameter("@global", globalConfig.Visible && isGlobal.Checked), DB.NewDBParameter("@mayglobal", globalConfig.Visible) };
        string mine = " WHERE TabID = @id AND ((IsGlobal = 0 AND Userdomain = @domain AND Username = @name) OR (IsGlobal = 1 AND @mayglobal = 1))";
        if (Request.Form["deletetab"] == "1")
        {
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabs" + mine, parameters);
        }
        else if (txtTabID.Value == "")
        {
            DB.ExecuteNonQuery("INSERT INTO tsysWebTabs (Tabname, Userdomain, Username, IsGlobal) VALUES (@tabname, @domain, @name, @global)", parameters);
        }
        else
        {
            DB.ExecuteNonQuery("UPDATE tsysWebTabs SET Tabname = @tabname, IsGlobal = @global" + mine, parameters);
        }
    }
}
