// Stand-in for SQL Server Compact 4.0 over SQLite: T-SQL functions that SQLite lacks, registered as SQLite functions.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>Registers the functions below with Mono.Data.Sqlite once; every connection opened after that has them.</summary>
    internal static class TSqlFunctions
    {
        private static bool _registered;
        private static readonly object Gate = new object();

        public static void Register()
        {
            lock (Gate)
            {
                if (_registered) return;
                SqliteFunction.RegisterFunction(typeof(TSqlAdd));
                SqliteFunction.RegisterFunction(typeof(TSqlCharIndex));
                SqliteFunction.RegisterFunction(typeof(TSqlLen));
                _registered = true;
            }
        }

        internal static bool IsNull(object v) => v == null || v is DBNull;

        internal static string Text(object v) =>
            v is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

        /// <summary>A number from a value: long or double; text that reads as a number (empty text is 0, as in T-SQL).</summary>
        internal static bool TryNumber(object v, out object number)
        {
            number = null;
            if (v is long || v is double) { number = v; return true; }
            if (!(v is string s)) return false;
            s = s.Trim();
            if (s.Length == 0) { number = 0L; return true; }
            if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) { number = l; return true; }
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) { number = d; return true; }
            return false;
        }
    }

    /// <summary>
    /// tsql_add(a, b): T-SQL '+' where the translator cannot tell strings from numbers. NULL if either is NULL;
    /// two numbers add; two texts concatenate; a text and a number add when the text reads as a number
    /// (T-SQL converts it), and concatenate otherwise (where T-SQL would fail).
    /// </summary>
    [SqliteFunction(Name = "tsql_add", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlAdd : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object a = args[0], b = args[1];
            if (TSqlFunctions.IsNull(a) || TSqlFunctions.IsNull(b)) return DBNull.Value;
            bool aText = a is string || a is byte[], bText = b is string || b is byte[];
            if (aText && bText) return TSqlFunctions.Text(a) + TSqlFunctions.Text(b);
            if (TSqlFunctions.TryNumber(a, out object x) && TSqlFunctions.TryNumber(b, out object y))
            {
                if (x is long lx && y is long ly)
                {
                    try { return checked(lx + ly); }
                    catch (OverflowException) { return (double)lx + ly; }
                }
                return Convert.ToDouble(x, CultureInfo.InvariantCulture) + Convert.ToDouble(y, CultureInfo.InvariantCulture);
            }
            return TSqlFunctions.Text(a) + TSqlFunctions.Text(b);
        }
    }

    /// <summary>CHARINDEX(find, search[, start]): 1-based position of find in search, 0 when absent; case-insensitive like SQL Server's default collation.</summary>
    [SqliteFunction(Name = "CHARINDEX", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlCharIndex : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args.Length < 2 || args.Length > 3) throw new ArgumentException("CHARINDEX takes 2 or 3 arguments.");
            if (TSqlFunctions.IsNull(args[0]) || TSqlFunctions.IsNull(args[1])) return DBNull.Value;
            string find = TSqlFunctions.Text(args[0]), search = TSqlFunctions.Text(args[1]);
            long start = 1;
            if (args.Length == 3 && !TSqlFunctions.IsNull(args[2])) start = Math.Max(1, Convert.ToInt64(args[2], CultureInfo.InvariantCulture));
            if (find.Length == 0 || start > search.Length) return 0L;
            return (long)(search.IndexOf(find, (int)start - 1, StringComparison.OrdinalIgnoreCase) + 1);
        }
    }

    /// <summary>LEN(x): the number of characters, trailing spaces not counted.</summary>
    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class TSqlLen : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (TSqlFunctions.IsNull(args[0])) return DBNull.Value;
            return (long)TSqlFunctions.Text(args[0]).TrimEnd(' ').Length;
        }
    }
}
