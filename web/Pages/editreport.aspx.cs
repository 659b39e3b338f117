/*
 * Page for editing a report: holds its control references, public report and save-status values,
 * and typed access to the request's profile and application, and asks for read-only session
 * access.
 */
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Web;
using System.Web.Caching;
using System.Web.Compilation;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class editreport : Page, IReadOnlySessionState, IRequiresSessionState
{
    protected HtmlHead Head1;
    protected ASP.querybuilderreport_ascx QueryBuilder1;
    protected HtmlForm serverform;
    protected HtmlGenericControl Body1;
    /// <summary>
    /// These strings start empty rather than null.
    /// </summary>
    public string lastsaved = "";
    public string lastsavedby = "";
    public string prevlink = "";

    public string reporttitle = "";
    public bool showTitle = true;

    protected DefaultProfile Profile
    {
      get
      {
        // A profile of another type makes this cast throw InvalidCastException rather than return
        // null.
        return (DefaultProfile) this.Context.Profile;
      }
    }

    protected ASP.global_asax ApplicationInstance
    {
      get
      {
        return (ASP.global_asax) this.Context.ApplicationInstance;
      }
    }
}
