/*
 * Code-behind for a user control that hosts a visual query builder: every page event and button
 * handler forwards its work to static methods on GARTATRO.WS.QuerybuilderReport. Controls and
 * state fields are passed by ref, so that class can read them and also reassign them. SaveQuery
 * and ExecuteQuery share currenterror, dbParams, javascript, repname, reptitle and run through
 * these ref arguments. Page_Load runs a permission check before any delegation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using ActiveDatabaseSoftware.ActiveQueryBuilder;
using System.Net.Mail;

using GARTATRO;

public partial class QueryBuilderReport : System.Web.UI.UserControl
{

    /// <summary>
    /// Starts empty and is passed by ref to the Init helper, so whatever that helper assigns is
    /// what stays here.
    /// </summary>
    public String SQL = "";
    protected HiddenField dBobjName;
    protected ScriptManager ScriptManager1;
    protected QueryBuilderControl QueryBuilderControl1;
    protected SubQueryNavigationBar SubQueryNavigationBar1;
    protected Canvas Canvas1;
    protected Grid Grid1;
    protected StatusBar statbar;
    protected UpdatePanel UpdatePanel1;
    protected Button Save;
    protected Button Execute;
    protected Button SaveAs;
    protected SqlEditor SQLEditor1;
    protected ObjectTree ObjectTree1;
    private String currenterror = "";

    private string dbParams = "";

    /// <summary>
    /// Public and empty by default; SaveQuery and ExecuteQuery hand it by ref to their helpers,
    /// which may replace it.
    /// </summary>
    public string javascript = "";

    /// <summary>
    /// A direct cast, so this throws InvalidCastException if the context profile is not a
    /// DefaultProfile.
    /// </summary>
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
    protected void Page_Load(Object sender, EventArgs e)
    {
        // The check comes first so that the query builder's load logic only runs after it.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.RALVORIX_ADMIN);

        GARTATRO.WS.QuerybuilderReport.Page_Load(sender, e,
            ref QueryBuilderControl1, ref SQLEditor1);
    }

    public void QueryBuilderControl1_Init(Object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.Init( ref QueryBuilderControl1, ref SQL);
    }

    /// <summary>
    /// Plain instance fields: the control is created again for each request, so these start as
    /// null, null and false every time.
    /// </summary>
    private string repname;
    private string reptitle;
    private bool run;

    protected void SaveQuery(Object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.SaveQuery(ref currenterror, ref dbParams,
            ref javascript, ref repname, ref reptitle, ref run,
            ref QueryBuilderControl1, this.GetType());
    }

    protected void SaveQueryAs(Object sender, EventArgs e)
    {
        // Request[...] searches the query string, form, cookies and server variables in turn, and
        // gives null when no "reporttitle" value exists.
        String item = Request["reporttitle"];
        GARTATRO.WS.QuerybuilderReport.SaveAs(ref QueryBuilderControl1, ref item);
    }




    protected void ExecuteQuery(Object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.ExecuteQuery(
            ref dbParams, ref javascript, ref repname, ref reptitle,
            ref run,
            ref QueryBuilderControl1, ref currenterror);
    }

    protected void QueryBuilderControl1_OnSQLUpdated(object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.OnSQLUpdated(sender, e,
            ref statbar);
    }

    protected void queryBuilder1_SqlError(object sender, string sql, string error, string errorToken, Pos errorTokenPos)
    {
        GARTATRO.WS.QuerybuilderReport.OnSQLError(sender, sql, error, errorToken, errorTokenPos,
            ref statbar);
    }

}
