using System;
using System.Data;
using System.Reflection;
using System.Web;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>The schema version that this website is written for.</summary>
        public const int RequiredSchemaVersion = 140;

        /// <summary>The virtual path of the website, ending with "/".</summary>
        public static string PathPrefix()
        {
            string path = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            return path.EndsWith("/") ? path : path + "/";
        }

        public static string GetDatabase()
        {
            return DB.ConnectionString;
        }

        /// <summary>Makes sure the session has its user, and turns him away when he may not use the website.</summary>
        public static void CheckWebsiteAccess()
        {
            if (User.Current() == null) User.Create();
            var user = User.Current();
            if (user == null)
            {
                var response = HttpContext.Current.Response;
                response.StatusCode = 401;
                response.End();
                return;
            }
            user.CheckUserWebsiteAccess();
        }

        /// <summary>Reads the schema version of the database; true when it is the one this website needs.</summary>
        public static bool SchemaVersionUpToDate(out int currentSchema)
        {
            var config = DB.ExecuteDataset("select schemaversion from tsysconfig");
            currentSchema = config.Rows.Count > 0 && config.Rows[0]["schemaversion"] != DBNull.Value ? (int)config.Rows[0]["schemaversion"] : -1;
            return currentSchema >= RequiredSchemaVersion;
        }

        /// <summary>True when a scanning service has reported itself in the last five minutes.</summary>
        public static bool ServiceReady()
        {
            object heartbeat = DB.ExecuteScalar("SELECT MAX(Lastheartbeat) FROM tsysASServers");
            return heartbeat is DateTime && (DateTime)heartbeat > DateTime.Now.AddMinutes(-5);
        }

        /// <summary>Compares two dotted version numbers part by part: above 0 when the first is higher.</summary>
        public static int CompareVersions(string version1, string version2)
        {
            var parts1 = (version1 ?? "").Split('.');
            var parts2 = (version2 ?? "").Split('.');
            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                int part1, part2;
                int.TryParse(i < parts1.Length ? parts1[i] : "0", out part1);
                int.TryParse(i < parts2.Length ? parts2[i] : "0", out part2);
                if (part1 != part2) return part1.CompareTo(part2);
            }
            return 0;
        }

        /// <summary>The version of the website; full adds the revision number.</summary>
        public static string GetWebversion(bool full)
        {
            var version = new Version(typeof(General).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
            return version.ToString(full ? 4 : 3);
        }
    }
}
