/*
 * Appends diagnostic entries to text files under the application's App_Data folder. LogToFile
 * builds a detailed entry for a server exception from values cached through CacheController and
 * from the current request. Those cached values include version, IIS and database details and the
 * signed-in WebUser keyed by session ID. When gathering those details fails, it falls back to
 * shorter entries. WriteJSError records a script error sent by the browser in the same
 * web_errorlog.txt, and both writers serialise their appends by locking the object cached under
 * ErrorLog_lock. TroubleshootLog writes to a separate file without that lock, and GetClientIP
 * supplies the client address used in the entries.
 */
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using GARTATRO.Exceptions;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace GARTATRO
{
    public static class ErrorLogging
    {
        /// <summary>
        /// Never throws: every path ends in a catch, and the last-resort write swallows its own
        /// failure. A non-empty extra is appended after the stack trace, followed by a blank line.
        /// </summary>
        public static void LogToFile(Exception ex, string extra = "")
        {
            try
            {
                // The check compares exact types, so classes derived from CustomException are
                // still logged; the session-closed exception is skipped along with it.
                if (ex.GetType() != typeof(CustomException) && ex.GetType() != typeof(Ralvorix.Exceptions.BrowserSessionClosedException))
                { // custom exceptions are only thrown to display messages for the end-user: we do not want these to be written to the log file
                    HttpContext ctx = HttpContext.Current;
                    WebUser wu = null;
                    string procpath = AppDomain.CurrentDomain.BaseDirectory + "App_Data"; //write errorlog always to current dir
                    // Stays 500 unless the server's last error is an HttpException carrying its
                    // own code.
                    int httpstatuscode = 500;


                    string sqlServer = null;
                    string sqlServerVersion = null;
                    string sqlVersion = null;
                    string versionBuild = null;
                    bool isSqlServer = false;
                    // Any of these cache entries may be absent; absent values stay null or false,
                    // and the matching lines are then left out of the entry.
                    if (CacheController.GetFromCache(CacheItem.IsSqlServer) != null)
                    {
                        isSqlServer = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer);
                    }
                    if (CacheController.GetFromCache(CacheItem.SQLVersion) != null)
                    {
                        sqlVersion = CacheController.GetFromCache(CacheItem.SQLVersion).ToString();
                    }

                    if (CacheController.GetFromCache(CacheItem.ConnectionString) != null)
                    {
                        string connectionString = CacheController.GetFromCache(CacheItem.ConnectionString).ToString();

                        // For SQL Server the server name comes from the connection string's Data
                        // Source and the version from the cached value; for SQL Compact, Data
                        // Source names the database file and the version is read from a new
                        // SqlCeConnection.
                        if (isSqlServer)
                        {
                            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
                            sqlServer = connectionStringBuilder.DataSource;
                            sqlServerVersion = sqlVersion;
                        }
                        else
                        {
                            SqlCeConnectionStringBuilder connectionStringBuilder = new SqlCeConnectionStringBuilder(connectionString);
                            sqlServer = connectionStringBuilder.DataSource;
                            using (var connection = new SqlCeConnection()) versionBuild = connection.ServerVersion;
                        }
                    }

                    // The user is looked up by session ID only when there is a request with a
                    // session; otherwise wu stays null and no User line is written.
                    if (ctx != null && ctx.Session != null)
                    {
                        if (CacheController.GetFromCache(CacheItem.WebUsers) != null)
                        {
                            if (((Dictionary<String, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(ctx.Session.SessionID))
                            {
                                wu = ((Dictionary<String, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[ctx.Session.SessionID];
                            }
                        }
                    }

                    if (ctx != null)
                    {
                        // GetLastError may refer to a different exception than ex; only its HTTP
                        // code is used here.
                        HttpException httpException = ctx.Server.GetLastError() as HttpException;
                        if (httpException != null)
                        {
                            httpstatuscode = httpException.GetHttpCode();
                        }
                    }

                    if (!Directory.Exists(procpath)) //safeguard
                    {
                        Directory.CreateDirectory(procpath);
                    }

                    // Not-found errors (404) are never logged, and nothing at all is written when
                    // no lock object has been cached.
                    if (httpstatuscode != 404 && CacheController.GetFromCache(CacheItem.ErrorLog_lock) != null)
                    {
                        object errorlogLock = CacheController.GetFromCache(CacheItem.ErrorLog_lock);
                        // The shared lock keeps appends from concurrent requests, and from
                        // WriteJSError, from interleaving in the same file.
                        lock (errorlogLock)
                        {
                            try
                            {
                                // Split('.')[0] keeps only the first label, so a domain such as
                                // corp.example.com gives corp.
                                string shortdomain = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName.Split('.')[0];
                                string iphostname = System.Net.Dns.GetHostName();
                                string domain = "";
                                string computer = "";
                                // Machine details cached on the WebUser take precedence. Otherwise
                                // the client address is resolved by reverse DNS, so a host name
                                // pc42.corp.example gives pc42. In that case the domain is the one
                                // the server machine belongs to, left empty if it cannot be
                                // determined.
                                if (wu == null || String.IsNullOrEmpty(wu.Computer["Domain"]) || String.IsNullOrEmpty(wu.Computer["Computername"]))
                                {
                                    System.Net.IPHostEntry entry = System.Net.Dns.GetHostEntry(GetClientIP());
                                    computer = entry.HostName.Split('.')[0];
                                    try
                                    {
                                        domain = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().Name.Split('.')[0];
                                    }
                                    catch
                                    {
                                    }
                                }
                                else
                                {
                                    domain = wu.Computer["Domain"];
                                    computer = wu.Computer["Computername"];
                                }
                                // Identity and pool name are written only when the cached IIS
                                // version text equals iis server, ignoring case.
                                string identity = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                                string apppool = ctx.Request.ServerVariables["APP_POOL_ID"];

                                string errorbuffer = procpath + "/web_errorlog.txt";
                                // Any failure while building this entry discards it and drops to
                                // the shorter entry below. Such failures include having no current
                                // request, a failed DNS lookup, or a missing cached IIS version,
                                // whose ToLowerInvariant call then throws.
                                File.AppendAllText(errorbuffer, DateTime.Now + " v|" + CacheController.GetFromCache(CacheItem.WebVersion) + "| : (" + httpstatuscode + ") " + (ctx != null ? ctx.Request.Url.ToString() : "") + " : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine +
                                "Additional Information: " + Environment.NewLine +
                                "IIS Version: " + (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine +
                                (isSqlServer ? "DB Version: SQL Server" + Environment.NewLine : "DB Version: SQL Compact " + versionBuild + Environment.NewLine) +
                                (sqlServerVersion != null && isSqlServer ? "SQL Server Version: " + sqlServerVersion + Environment.NewLine : "") +
                                (sqlServer != null ? "Database Server/Instance: " + sqlServer + Environment.NewLine : "") +
                                "Server Name, IP & port: " + shortdomain + "\\" + iphostname
                                        + " / " + ctx.Request.ServerVariables["LOCAL_ADDR"] + " / " + ctx.Request.ServerVariables["SERVER_PORT"] + Environment.NewLine +
                                "Machine Name & IP: " + (String.IsNullOrEmpty(domain) ? "" : domain + "\\") + computer + " / " + GetClientIP() + Environment.NewLine +
                                "Browser: " + General.GetIEBrowserMode() + " (" + ctx.Request.UserAgent + ")" + Environment.NewLine +
                                ((((string)CacheController.GetFromCache(CacheItem.IISVersion)).ToLowerInvariant() == "iis server") ? "Application Pool: " + apppool + ", Identity: " + identity + Environment.NewLine : "") +
                                (wu != null ? "User: " + wu.Displayname + Environment.NewLine : "") +
                                (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                            }
                            catch
                            {
                                // The second attempt leaves out request, server and client
                                // details, keeping only the cached version values, the user and
                                // extra.
                                try
                                {
                                    string errorbuffer = procpath + "/web_errorlog.txt";
                                    File.AppendAllText(errorbuffer, DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : (" + httpstatuscode + ") ??? : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine +
                                        (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine +
                                        (wu != null ? "User: " + wu.Displayname + Environment.NewLine : "") +
                                        (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                                }
                                catch
                                {
                                    // The last attempt uses no cached values; if it also fails,
                                    // the exception leaves the lock and reaches the outer catch.
                                    string errorbuffer = procpath + "/web_errorlog.txt";
                                    File.AppendAllText(errorbuffer, DateTime.Now + "| : (" + httpstatuscode + ") ??? : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine +
                                        (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when gathering details before the lock fails (for example a cached value
                // of an unexpected type or an unparsable connection string) or when all three
                // writes fail. It records both the logging failure and the original exception, and
                // ignores any failure of its own.
                try
                {
                    string procpath = AppDomain.CurrentDomain.BaseDirectory + "App_Data"; //write errorlog always to current dir

                    string errorbuffer = procpath + "/web_errorlog.txt";
                    File.AppendAllText(errorbuffer, DateTime.Now + " | : Errorlogging exception : " + e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine +
                                         "Real error: " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine +
                                         (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Records a client-side error passed in the request's error value. Unlike LogToFile it has
        /// no try/catch, so failures reach the caller. It expects a current request with a session
        /// and a cached ErrorLog_lock object, since locking on a null reference throws.
        /// </summary>
        public static void WriteJSError()
        {
            HttpContext ctx = HttpContext.Current;
            WebUser wu = null;
            if (CacheController.GetFromCache(CacheItem.WebUsers) != null)
            {
                if (((Dictionary<String, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(ctx.Session.SessionID))
                {
                    wu = ((Dictionary<String, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[ctx.Session.SessionID];
                }
            }
            // The HttpRequest indexer searches the query string, form, cookies and server
            // variables, so the error text may come from any of them.
            string jserror = ctx.Request["error"];
            string procpath = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
            object errorlogLock = CacheController.GetFromCache(CacheItem.ErrorLog_lock);
            lock (errorlogLock)
            {
                if (!Directory.Exists(procpath)) //safeguard
                {
                    Directory.CreateDirectory(procpath);
                }
                string errorbuffer = procpath + "/web_errorlog.txt";
                // The leading blank line sets script errors apart from the neighbouring entries.
                File.AppendAllText(errorbuffer, Environment.NewLine + DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : (JSError) " + jserror + Environment.NewLine +
                     "   IP: " + GetClientIP() + " Browser: " + General.GetIEBrowserMode() + " (" + ctx.Request.UserAgent + ")" + Environment.NewLine +
                     (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine
                     + (wu != null ? "User: " + wu.Displayname + Environment.NewLine : ""));
            }
        }

        /// <summary>
        /// Appends free-form messages to troubleshootLog.txt, separate from the error log; it takes
        /// no lock and swallows every failure, so callers are never interrupted.
        /// </summary>
        internal static void TroubleshootLog(string message)
        {
            try
            {
                string procpath = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                if (!Directory.Exists(procpath)) //safeguard
                {
                    Directory.CreateDirectory(procpath);
                }
                string buffer = procpath + "/troubleshootLog.txt";

                File.AppendAllText(buffer, DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + Environment.NewLine + message + Environment.NewLine);
            }
            catch (Exception)
            { }
        }

        internal static string GetClientIP()
        {
            HttpContext ctx = HttpContext.Current;
            string xForwardedFor = ctx.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(xForwardedFor) == false)
            {
                string[] list = xForwardedFor.Split(',');
                if (list.Length > 0)
                {
                    return list[0];
                }
            }
            return ctx.Request.ServerVariables["REMOTE_ADDR"];
        }
    }
}
