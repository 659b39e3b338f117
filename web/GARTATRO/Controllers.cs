using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    /// <summary>The values that the whole application shares.</summary>
    public static class CacheController
    {
        private static readonly object errorLog_lock = new object();
        private static readonly object hdShortcuts_lock = new object();
        private static readonly object credentialMappings_lock = new object();

        public static object GetFromCache(CacheItem item)
        {
            var context = HttpContext.Current;
            switch (item)
            {
                case CacheItem.SchemaVersion:
                    var cached = HttpRuntime.Cache["SchemaVersion"] as string;
                    if (cached == null)
                    {
                        int schema;
                        General.SchemaVersionUpToDate(out schema);
                        cached = schema.ToString();
                        HttpRuntime.Cache.Insert("SchemaVersion", cached, null, DateTime.Now.AddMinutes(1), System.Web.Caching.Cache.NoSlidingExpiration);
                    }
                    return cached;
                case CacheItem.IsSqlServer:
                    return DB.IsSqlServer;
                case CacheItem.ConnectionString:
                    return DB.ConnectionString;
                case CacheItem.SQLVersion:
                    using (var connection = DB.NewConnection())
                    {
                        connection.Open();
                        return connection.ServerVersion;
                    }
                case CacheItem.WebUsers:
                    return (Dictionary<string, WebUser>)context.Application["runningSessions"];
                case CacheItem.ErrorLog_lock:
                    return errorLog_lock;
                case CacheItem.HDShortcuts:
                    return hdShortcuts_lock;
                case CacheItem.WebVersion:
                    return General.GetWebversion(true);
                case CacheItem.CredentialMappings:
                    lock (credentialMappings_lock)
                    {
                        var mappings = HttpRuntime.Cache["CredentialMappings"];
                        if (mappings == null)
                        {
                            mappings = CredentialMappingsController.GetCachedCredentialMappingsFromDB();
                            HttpRuntime.Cache.Insert("CredentialMappings", mappings);
                        }
                        return mappings;
                    }
                case CacheItem.IISVersion:
                    return context.Request.ServerVariables["SERVER_SOFTWARE"] ?? "";
                default:
                    throw new ArgumentException("No cached value for " + item, "item");
            }
        }
    }

    /// <summary>Asks the update server for the newest version of a product and keeps it in tsysUpdates.</summary>
    public static class UpdateController
    {
        public static void Update(UpdateItem item)
        {
            string version;
            using (var client = new WebClient())
            {
                version = client.DownloadString(ConfigurationManager.AppSettings["UpdateServer"] + "?product=" + item).Trim();
            }
            var parameters = new[] { DB.NewDBParameter("@item", item.ToString()), DB.NewDBParameter("@version", version) };
            if (DB.ExecuteNonQuery("UPDATE tsysUpdates SET Version = @version, Checked = GETDATE() WHERE Item = @item", parameters) == 0)
            {
                DB.ExecuteNonQuery("INSERT INTO tsysUpdates (Item, Version, Checked) VALUES (@item, @version, GETDATE())",
                    new[] { DB.NewDBParameter("@item", item.ToString()), DB.NewDBParameter("@version", version) });
            }
        }
    }
}
