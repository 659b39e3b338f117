/// <summary>
/// Sets up the wizard page. At Init it calls GARTATRO.User.Create and then
/// GARTATRO.General.CheckWebsiteAccess, so both run before any loading. At Load it passes its IP
/// range boxes, scan checkboxes and domain label to GARTATRO.WS.Wizard.Load, along with five public
/// fields passed by reference. Those fields can therefore be set by that call for the markup to
/// read.
/// </summary>
public class Wizard : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState {
    
    public string ServerName;

    public string DNSDomainName;

    public string NetbiosName;

    public bool IsDomain;

    public string Currentuser;

    protected System.Web.UI.WebControls.TextBox IPstart;

    protected System.Web.UI.WebControls.TextBox IPend;

    protected System.Web.UI.WebControls.CheckBox ScanIP;

    protected System.Web.UI.WebControls.CheckBox ScanDom;

    protected System.Web.UI.WebControls.Label lblDomain;

    protected GARTATRO.CustomControls.LsPasswordControl passwordControlWin;
        
    protected System.Web.UI.WebControls.TextBox SNMPcom;
        
    protected System.Web.UI.WebControls.TextBox SSHUsername;
        
    protected GARTATRO.CustomControls.LsPasswordControl passwordControlSSH;

    protected System.Web.UI.WebControls.TextBox VMwareUsername;

    protected GARTATRO.CustomControls.LsPasswordControl passwordControlVMware;

    protected System.Web.UI.WebControls.RadioButtonList dateformat;
        
    protected global::System.Web.UI.HtmlControls.HtmlForm frmwizard;

    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
        
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Init(object sender, System.EventArgs e) {
        GARTATRO.User.Create();
        GARTATRO.General.CheckWebsiteAccess();
    }

    protected void Page_Load(object sender, System.EventArgs e) {
        // ServerName, DNSDomainName, NetbiosName, IsDomain and Currentuser are passed by ref, so
        // the values Load assigns replace the page fields. The SNMP, SSH, VMware, password and
        // date-format controls are not passed.
        GARTATRO.WS.Wizard.Load(sender, e, ref ServerName, ref DNSDomainName, ref NetbiosName, ref IsDomain, ref Currentuser, IPstart, IPend, lblDomain, ScanIP, ScanDom);
    }
}
