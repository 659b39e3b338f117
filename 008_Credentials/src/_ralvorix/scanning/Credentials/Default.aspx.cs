using System;
using System.Web;
using System.Web.UI;
using LS.Web.Scanning;
using LS.Db;
using LS.CF;


public partial class scanning_Credentials_Default : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Credentials.Load();
    }

}
