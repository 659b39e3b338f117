    #line 1 "X:\UpgradeInProgress.aspx"
    using Ralvorix;
    
    #line default
    #line hidden
    
    #line 3 "X:\UpgradeInProgress.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 4 "X:\UpgradeInProgress.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 5 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 6 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 7 "X:\UpgradeInProgress.aspx"
    
    #line default
    #line hidden
    
    #line 9 "X:\UpgradeInProgress.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    using System.Xml.Linq;
    
    #line default
    #line hidden
    
    #line 10 "X:\UpgradeInProgress.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 13 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 14 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 15 "X:\UpgradeInProgress.aspx"
    using System.Web.UI.Adapters;
    
    #line default
    #line hidden
    
    #line 18 "X:\UpgradeInProgress.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 19 "X:\UpgradeInProgress.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 20 "X:\UpgradeInProgress.aspx"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    /// <summary>
    ///No view state page.
    /// </summary>
    public class UpgradeInProgress : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState, System.Web.SessionState.IReadOnlySessionState {

        
        public int CurrentSchema;
        /// <summary>
        /// Update or returns in progress status.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e) {
            #line 9 "X:\UpgradeInProgress.aspx"
            if (string.IsNullOrEmpty(Request["action"]) || Request["action"].ToLower() == "schema")
            {
                DataTable schema = new DataTable();
                string cachedVersion = "";
                try
                {
                    cachedVersion = (string)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.SchemaVersion);
                    schema = GARTATRO.DB.ExecuteDataset("select schemaversion from tsysconfig");
                }
                catch (Exception exc)
                {
                    int nativeError = 0;
                    try
                    {
                        if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
                        {
                            System.Data.SqlClient.SqlException exception = exc as System.Data.SqlClient.SqlException;
                            if (exception != null)
                            {
                                nativeError = exception.Number;
                            }
                        }
                        else
                        {
                            System.Data.SqlServerCe.SqlCeException exception = exc as System.Data.SqlServerCe.SqlCeException;

                            if (exception != null)
                            {
                                nativeError = exception.NativeError;
                            }
                        }
                    }
                    catch { }
                    if (
                            nativeError == 18456 //18456 - Login failed for user
                            || nativeError == -1 || nativeError == 25104 || nativeError == 25017 || nativeError == 25046 || nativeError == 4060 || nativeError == 25009 || nativeError == 25118
                        )
                    {
                        throw;
                    }
                    if (string.IsNullOrEmpty(cachedVersion))
                    {
                        System.Web.HttpContext.Current.Application["IsSqlServer"] = false;
                        throw;
                    }
                }
                if (schema.Rows.Count > 0 && schema.Columns.Contains("schemaversion") && schema.Rows[0]["schemaversion"] != null)
                {
                    CurrentSchema = (int)schema.Rows[0]["schemaversion"];
                    if (CurrentSchema > 133)
                    {
                        ServerCurrentlyUpdating = GARTATRO.DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig").ToString();
                    }
                }
                else
                {
                    CurrentSchema = -1;
                }
            }
            else
            {
                if (Request["action"].ToLower() == "checkready")
                {
                    bool updated = GARTATRO.General.SchemaVersionUpToDate(ref CurrentSchema);
                    bool ready = updated && GARTATRO.General.ServiceReady();

                    if (ready) { Application["CredentialEncryption"] = new GARTATRO.CredentialEncryption(); }

                    if (CurrentSchema > 133)
                    {
                        ServerCurrentlyUpdating = GARTATRO.DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig").ToString();
                    }

                    Response.Write(updated + "," + ready + "," + CurrentSchema + "," + HttpUtility.HtmlEncode(ServerCurrentlyUpdating));
                }
            }
        }
        
        #line default
        #line hidden
        public string ServerCurrentlyUpdating = "";
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        #line default
        #line hidden
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        #line default
        #line hidden
        
        #line 12 "X:\UpgradeInProgress.aspx"
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        
        #line default
        #line hidden
    }
