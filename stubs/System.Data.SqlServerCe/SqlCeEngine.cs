// Stand-in for SQL Server Compact 4.0 over SQLite: creates the database file.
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

        /// <summary>Creates the empty file named by the connection string.</summary>
        public void CreateDatabase()
        {
            string source = new SqlCeConnectionStringBuilder(LocalConnectionString).DataSource;
            string path = SqlCeConnectionStringBuilder.ResolvePath(source);
            SqliteConnection.CreateFile(path);
        }

        public void Dispose() { }
    }
}
