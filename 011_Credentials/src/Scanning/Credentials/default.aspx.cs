using GARTATRO;
using LS.Data;
using GARTATRO.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class scanning_Credentials_Default : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.CF.Credentials.Load();
    }
}
