public partial class UserActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Assigned by the generated page's build methods when the control tree is created, before
    /// Page_Load runs.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm frmDeleteUser;

    protected global::System.Web.UI.WebControls.FileUpload FileText;

    protected global::System.Web.UI.WebControls.Button btnOK;

    protected global::System.Web.UI.HtmlControls.HtmlForm frmUploadImg;

    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// The EditUsers permission check runs first. After it, the page's loading is handed to
    /// GARTATRO.WS.UserActions.Load.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditUsers);
        GARTATRO.WS.UserActions.Load();
    }

}
