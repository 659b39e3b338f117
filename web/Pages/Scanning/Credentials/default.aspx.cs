using System;
using System.Web;
using System.Web.UI;
using static GARTATRO.CF;


public partial class scanning_Credentials_Default : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Credentials.Load();
    }

}
