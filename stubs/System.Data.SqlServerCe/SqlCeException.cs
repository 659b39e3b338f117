// Stand-in for SQL Server Compact 4.0 over SQLite: the exception every database error becomes.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// An error of the database engine. <see cref="NativeError"/> carries the SQL Server Compact number
    /// nearest to what went wrong; the numbers used are:
    /// <list type="table">
    /// <item>25046 — the database file cannot be found (Open on a missing .sdf)</item>
    /// <item>25009 — the file cannot be opened (SQLite CANTOPEN)</item>
    /// <item>25017 — the database file is damaged or is not a database (SQLite CORRUPT, NOTADB)</item>
    /// <item>25501 — any other error in a command: parse errors, unknown table/column/function, bad parameters</item>
    /// </list>
    /// </summary>
    public class SqlCeException : DbException
    {
        public const int FileNotFound = 25046;
        public const int InvalidPath = 25009;
        public const int DatabaseCorrupted = 25017;
        public const int CommandError = 25501;

        public SqlCeException(int nativeError, string message) : this(nativeError, message, null) { }

        public SqlCeException(int nativeError, string message, Exception inner) : base(message, inner)
        {
            NativeError = nativeError;
        }

        /// <summary>The SQL Server Compact error number (see the class summary).</summary>
        public int NativeError { get; }

        /// <summary>Wraps an SQLite error, naming the statement it came from.</summary>
        internal static SqlCeException From(SqliteException e, string sql)
        {
            string msg = (e.Message ?? "").Replace("SQLite error\r\n", "").Replace("SQLite error\n", "")
                .Replace("\r\n", " ").Replace('\n', ' ').Trim();
            int code;
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.NotADatabase:
                    code = DatabaseCorrupted;
                    break;
                case SQLiteErrorCode.CantOpen:
                    code = InvalidPath;
                    break;
                default:
                    code = CommandError;
                    break;
            }
            if (!string.IsNullOrEmpty(sql)) msg += " [ " + sql.Trim() + " ]";
            return new SqlCeException(code, msg, e);
        }
    }
}
