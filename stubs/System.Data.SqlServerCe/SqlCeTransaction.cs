// Stand-in for SQL Server Compact 4.0 over SQLite: a transaction on an SQLite connection.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection _connection;
        private readonly IsolationLevel _level;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner, IsolationLevel level)
        {
            _connection = connection;
            Inner = inner;
            _level = level;
        }

        internal SqliteTransaction Inner { get; private set; }

        public new SqlCeConnection Connection => _connection;
        protected override DbConnection DbConnection => _connection;
        public override IsolationLevel IsolationLevel => _level;

        public override void Commit()
        {
            if (Inner == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            Inner.Commit();
            Inner = null;
        }

        public override void Rollback()
        {
            if (Inner == null) throw new InvalidOperationException("The transaction has already been committed or rolled back.");
            Inner.Rollback();
            Inner = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Inner != null)
            {
                Inner.Dispose();   // rolls back what was not committed
                Inner = null;
            }
            base.Dispose(disposing);
        }
    }
}
