// Stand-in for SQL Server Compact 4.0 over SQLite: creates the database file.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>Creates a new, empty database file (an SQLite database under the .sdf name).</summary>
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine() { }

        public SqlCeEngine(string connectionString)
        {
            LocalConnectionString = connectionString;
        }

        public string LocalConnectionString { get; set; }

        /// <summary>
        /// Creates the empty file named by the connection string. Throws SqlCeException 25114 when the
        /// file already exists and 25009 when its folder does not exist.
        /// </summary>
        public void CreateDatabase()
        {
            string source = new SqlCeConnectionStringBuilder(LocalConnectionString).DataSource;
            if (string.IsNullOrEmpty(source))
                throw new InvalidOperationException("The connection string has no Data Source.");
            string path = SqlCeConnectionStringBuilder.ResolvePath(source);
            if (File.Exists(path))
                throw new SqlCeException(SqlCeException.FileAlreadyExists,
                    "File already exists. Try using a different database name. [ File name = " + path + " ]");
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                throw new SqlCeException(SqlCeException.InvalidPath,
                    "The path is not valid. Check the directory for the database. [ Path = " + path + " ]");
            SqliteConnection.CreateFile(path);
        }

        public void Dispose() { }
    }
}
