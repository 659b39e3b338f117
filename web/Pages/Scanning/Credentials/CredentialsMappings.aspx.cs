/*
 * Code-behind page whose load handler passes all its work to an outside loader, handing over its
 * public mappings field by reference so that call can assign it.
 */
using GARTATRO;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class Scanning_Credentials_CredentialsMappings : Page
{
    public Tuple<int, Dictionary<string, CredentialMapping>> CredentialMappings;

    protected void Page_Load(object sender, EventArgs e)
    {
        CF.CredentialsMappings.Load(sender, e, ref this.CredentialMappings);
    }
}
