/*
 * Page load hands the form, page dropdown and two data tables by reference to
 * GARTATRO.Widgets.DashBoard.Load, then sets the save button's caption from GARTATRO.Tr.Do("Save
 * Settings").
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using System.Data.SqlClient;
using GARTATRO;

public class DashBoard : GARTATRO.BaseControl
{
    protected System.Web.UI.WebControls.DropDownList SelectPage;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    /// <summary>
    /// Both tables start empty; because they are passed with ref, the load call may fill them or
    /// replace them with new instances.
    /// </summary>
    public DataTable dspages = new DataTable();
    public DataTable dsreports = new DataTable();

    /// <summary>
    /// Hides the inherited Profile with a typed cast, which throws if the context's profile is
    /// another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.Widgets.DashBoard.Load(sender, e, ref WidgetForm, ref SelectPage, ref dspages, ref dsreports);
        // Runs only if the load call returns without throwing.
        save.Text = GARTATRO.Tr.Do("Save Settings");
    }
}
