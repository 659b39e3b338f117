using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// The dashboard tabs that the user sees (his own and the global ones, as EditTab.aspx keeps them) and the reports;
    /// the settings choose one of the tabs.
    /// </summary>
    public static class DashBoard
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DropDownList SelectPage, ref DataTable dspages, ref DataTable dsreports)
        {
            var widget = (BaseControl)sender;
            var user = GARTATRO.User.Current();
            WidgetForm.Action = widget.FormAction;
            dspages = DB.ExecuteDataset("SELECT TabID, Tabname, IsGlobal FROM tsysWebTabs WHERE IsGlobal = 1 OR (Userdomain = @domain AND Username = @name) ORDER BY TabID",
                DB.NewDBParameter("@domain", user.UserDomain), DB.NewDBParameter("@name", user.UserName));
            foreach (DataRow page in dspages.Rows) SelectPage.Items.Add(new ListItem(page["Tabname"].ToString(), page["TabID"].ToString()));
            widget.SaveOrLoadState(new XElement("state", new XElement("page", widget.Request[SelectPage.UniqueID])));
            if (widget.State != null && SelectPage.Items.FindByValue(widget.State.Element("page").Value) != null) SelectPage.SelectedValue = widget.State.Element("page").Value;
            dsreports = ReportController.GetReports();
        }
    }
}
