// Stand-in for SQL Server Compact 4.0 over SQLite: the connection string ("Data Source=…sdf;…").
using System.Data.Common;
using System.IO;

namespace System.Data.SqlServerCe
{
    /// <summary>Reads and writes a SQL Server Compact connection string; only "Data Source" is used.</summary>
    public sealed class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlCeConnectionStringBuilder() { }

        public SqlCeConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString ?? "";
        }

        /// <summary>The "Data Source" key (also read as "DataSource"), e.g. <c>|DataDirectory|\ralvorix.sdf</c>.</summary>
        public string DataSource
        {
            get
            {
                object v;
                if (TryGetValue("Data Source", out v) || TryGetValue("DataSource", out v)) return Convert.ToString(v);
                return "";
            }
            set { this["Data Source"] = value; }
        }

        /// <summary>
        /// The full path of the database file: |DataDirectory| is the AppDomain's "DataDirectory"
        /// (ASP.NET sets it to App_Data), and '\' becomes '/'.
        /// </summary>
        internal static string ResolvePath(string dataSource)
        {
            string path = (dataSource ?? "").Trim();
            const string token = "|DataDirectory|";
            int at = path.IndexOf(token, StringComparison.OrdinalIgnoreCase);
            if (at >= 0)
            {
                string dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(dir)) dir = AppDomain.CurrentDomain.BaseDirectory;
                path = path.Substring(0, at) + dir.TrimEnd('/', '\\') + "/" + path.Substring(at + token.Length).TrimStart('/', '\\');
            }
            path = path.Replace('\\', '/');
            return Path.GetFullPath(path);
        }
    }
}
