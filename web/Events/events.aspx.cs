/*
 * Handles the events search page. Page_Init first calls a role check for event search, then reads
 * an optional source filter and paging offset from the request, loads one page of events and the
 * source list for the requested asset, and binds the sources to a drop-down with an added "All
 * sources" entry.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public class events : NoViewStatePage
{
    protected DropDownList source;
    /// <summary>
    /// Page size sent with start when events are fetched.
    /// </summary>
    public int reclength = 20;
    public string recsource;
    public int start;
    public DataTable DsEvents;
    public DataTable rstsource;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Init(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EventsSearch);

        // "%" marks the no-filter case and is mapped back to "All sources" when the selection is
        // set.
        if (Request["source"] == null)
        {
            recsource = "%";
        }
        else
        {
            recsource = Request["source"];
        }
        if (Request["start"] != null)
        {
            // Non-numeric input falls back to 0, and the check below clamps negatives, so "-5"
            // also becomes 0.
            try
            {
                start = Convert.ToInt32(Request["start"]);
            }
            catch (Exception)
            {
                start = 0;
            }
        }
        if (start <= 0)
        {
            start = 0;
        }


        DsEvents = GARTATRO.DB.ExecuteObject(
            "web50getEvents", start, reclength, true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"]), GARTATRO.DB.NewDBParameter("@source", recsource)
            );

        rstsource = GARTATRO.DB.ExecuteObject(
            "web50getsources", true, GARTATRO.DB.NewDBParameter("@comp", Request["AssetID"])
            );

        DataRow tmprec;
        tmprec = rstsource.NewRow();
        tmprec["sourcename"] = "All sources";
        // Placed at index 0 so it lists first.
        rstsource.Rows.InsertAt(tmprec, 0);

        source.DataSource = rstsource;
        source.DataTextField = rstsource.Columns["Sourcename"].ColumnName;
        source.DataValueField = rstsource.Columns["Sourcename"].ColumnName;
        source.DataBind();
        source.SelectedValue = recsource == "%" ? "All sources" : recsource;
    }
}
