using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using LansDatabase;
using System.Data.SqlClient;
using GARTATRO;
using System.Web.UI.HtmlControls;

public partial class Widgets_Tasks : System.Web.UI.Page
{
}
