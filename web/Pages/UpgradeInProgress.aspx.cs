/*
 * Reports the database schema state while an upgrade runs. With no action or action=schema, it
 * fills the public CurrentSchema and ServerCurrentlyUpdating fields from tsysconfig. If that query
 * fails with an error outside its rethrow list, it falls back to a cached schema version. With
 * action=checkready, it writes one comma-separated line: the up-to-date flag, the ready flag, the
 * schema version and the encoded updating server. Once the service is ready, it also stores a new
 * CredentialEncryption in application state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using GARTATRO.Controllers;

public partial class UpgradeInProgress : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Stays 0 until it is set, and becomes -1 when tsysconfig returns no usable schemaversion.
    /// </summary>
    public int CurrentSchema=0;
    public string ServerCurrentlyUpdating = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Action matching ignores case, and a missing action is treated the same as schema.
        if (string.IsNullOrEmpty(Request["action"]) || Request["action"].ToLower() == "schema" )
        {
            DataTable dt = new DataTable();
            var cachedSchema = "";
            try
            {
                // The cached version is read before the query, so the catch block can still use it
                // if the query fails.
                cachedSchema = (string) CacheController.GetFromCache(CacheItem.SchemaVersion);
                dt = DB.ExecuteDataset("select schemaversion from tsysconfig");
            }
            catch (Exception ex)
            {
                int code = 0;
                try
                {
                    // The error number depends on the provider: SqlException.Number for SQL
                    // Server, SqlCeException.NativeError otherwise. If the flag is missing or
                    // cannot be cast, the empty catch leaves code at 0.
                    if ((bool) System.Web.HttpContext.Current.Application["IsSqlServer"])
                    {
                        SqlException sqlEx = ex as SqlException;
                        if (sqlEx != null)
                        {
                            code = sqlEx.Number;
                        }
                    }
                    else
                    {
                        SqlCeException sqlCeEx = ex as SqlCeException;
                        if (sqlCeEx != null)
                        {
                            code = sqlCeEx.NativeError;
                        }
                    }
                }
                catch { }

                // Any of these listed codes rethrows the original exception, even when a cached
                // version exists.
                if (code == 18456 || code == -1 || code == 25104 || code == 25017 || code == 25046 || code == 4060 || code == 25009 || code == 25118)
                {
                    throw;
                }
                
                // connection failure and no version number in the cache
                if (String.IsNullOrEmpty(cachedSchema))
                {
                    // Sets the application-wide flag to false before rethrowing, so later failures
                    // in this application are read as SqlCeException.
                    System.Web.HttpContext.Current.Application["IsSqlServer"] = false;
                    throw;
                }

                // connection failure: the version number in the cache
                CurrentSchema = int.Parse(cachedSchema);
                return;
            }
            
            // Example: a row with schemaversion 140 sets CurrentSchema to 140, and because 140 is
            // above 133, ServerCurrentlyUpdating is also loaded.
            if (dt.Rows.Count > 0 && dt.Columns.Contains("schemaversion") && dt.Rows[0]["schemaversion"] != null)
            {
                CurrentSchema = (int)dt.Rows[0]["schemaversion"];
                if (CurrentSchema > 133)
                {
                    ServerCurrentlyUpdating = (DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig")).ToString();
                }
            }
            //no schemaversion on tsysconfig, consider this as nonexisting table.
            else
            {
                CurrentSchema = -1;
            }
        }
        else if (Request["action"].ToLower() == "checkready")
        {
            // SchemaVersionUpToDate fills CurrentSchema through its out parameter, and
            // ServiceReady is only called when the schema is up to date.
            bool upToDate = General.SchemaVersionUpToDate(out CurrentSchema);
            bool ready = upToDate && General.ServiceReady();
			if(ready) 
			{
				Application["CredentialEncryption"] = new CredentialEncryption();
			}
            if (CurrentSchema > 133)
            { 
				ServerCurrentlyUpdating = (DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig")).ToString();
            }
            // Example: an up-to-date but not ready service at schema 120 writes "True,False,120,"
            // with an empty last field, since 120 is not above 133.
            Response.Write(upToDate + "," + ready + "," + CurrentSchema + "," + HttpUtility.HtmlEncode(ServerCurrentlyUpdating));
        }
    }
}
