using GARTATRO;
using GARTATRO.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class scanning_Credentials_Default : NoViewStatePage
{
}
