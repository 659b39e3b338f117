using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

public partial class Scanning_Credentials_CurrentCredentials : System.Web.UI.Page
{
	public DataTable credentials = new DataTable();
	public DataTable globalcredentials = new DataTable();
    public List<string> UniqueIps = new List<string>();
    public int amount;
    public bool hasherror = false;
    public DataTable Uniqueipcredentials;
    public DataTable Uniquewindowscredentials;


    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Loads the credential tables, hash error flag and amount into this page's fields through
        // ref arguments.
        GARTATRO.CF.CurrentCredentials.Load(sender, e, ref credentials, ref globalcredentials, ref hasherror, ref amount);
    }
    public string CheckLoginAssigned(string login)
    {
        // Only the empty string gets the red marker; a null login skips this check.
        if (login == "")
        {
            return "<span style='color: rgb(255, 0, 0);'>no login assigned</span>";
        }
        // Encoded so the login is shown as text rather than markup.
        return Server.HtmlEncode(login);
    }
}
