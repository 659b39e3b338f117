// Stand-in for SQL Server Compact 4.0 over SQLite: a connection to the .sdf file, which is an SQLite database.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        /// <summary>What <see cref="ServerVersion"/> reports: the SQL Server Compact 4.0 SP1 build.</summary>
        public const string Version = "4.0.8876.1";

        private string _connectionString = "";
        private SqliteConnection _inner;

        static SqlCeConnection()
        {
            TSqlFunctions.Register();
        }

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString)
        {
            _connectionString = connectionString ?? "";
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                if (_inner != null) throw new InvalidOperationException("The connection is open.");
                _connectionString = value ?? "";
            }
        }

        /// <summary>The Data Source of the connection string as written.</summary>
        public override string DataSource => new SqlCeConnectionStringBuilder(_connectionString).DataSource;

        public override string Database => DataSource;

        public override string ServerVersion => Version;

        public override ConnectionState State => _inner == null ? ConnectionState.Closed : ConnectionState.Open;

        internal SqliteConnection Inner => _inner;

        /// <summary>
        /// Opens the database file. A file that does not exist is not created: that throws
        /// SqlCeException 25046, as SQL Server Compact does (use SqlCeEngine.CreateDatabase).
        /// </summary>
        public override void Open()
        {
            if (_inner != null) throw new InvalidOperationException("The connection is already open.");
            string source = DataSource;
            if (string.IsNullOrEmpty(source))
                throw new InvalidOperationException("The ConnectionString property has not been initialized.");
            string path = SqlCeConnectionStringBuilder.ResolvePath(source);
            if (!File.Exists(path))
                throw new SqlCeException(SqlCeException.FileNotFound,
                    "The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");

            var csb = new SqliteConnectionStringBuilder { DataSource = path, DefaultTimeout = 30 };
            var conn = new SqliteConnection(csb.ToString());
            try
            {
                conn.Open();
            }
            catch (SqliteException e)
            {
                conn.Dispose();
                throw SqlCeException.From(e, null);
            }
            _inner = conn;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (_inner == null) return;
            _inner.Dispose();
            _inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);

        protected override DbCommand CreateDbCommand() => CreateCommand();

        public new SqlCeTransaction BeginTransaction() => BeginTransaction(IsolationLevel.ReadCommitted);

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (_inner == null) throw new InvalidOperationException("The connection is not open.");
            return new SqlCeTransaction(this, _inner.BeginTransaction(), isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction(isolationLevel);

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact has one database per file.");
        }
    }
}
