// Stand-in for SQL Server Compact 4.0 over SQLite: gives result columns the .NET types SQL Server returns.
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>One buffered result set, its columns typed as SQL Server would type them.</summary>
    internal sealed class SqlCeResultSet
    {
        public string[] Names;
        public Type[] Types;
        public List<object[]> Rows;     // DBNull.Value for NULL
    }

    /// <summary>
    /// SQLite values are loosely typed. A result set is read whole, then each column gets one type:
    /// <list type="bullet">
    /// <item>a column with a declared type (a table column, also through views and subqueries) takes the
    /// SQL Server mapping of that type: int → Int32, bit → Boolean, datetime → DateTime, nvarchar → String,
    /// varbinary → byte[]. INTEGER (an IDENTITY column) is Int32, or Int64 when a value does not fit;</item>
    /// <item>an expression column (no declared type) is inferred from its values: integers → Int32 (Int64
    /// when one does not fit), with reals → Double, text → String, text all like 'yyyy-MM-dd HH:mm:ss[.fff]'
    /// → DateTime, numbers mixed with numeric or empty text → the number type (as a T-SQL UNION converts),
    /// blobs → byte[], all NULL → String;</item>
    /// <item>when a value cannot be converted to the chosen type the column falls back to the inferred
    /// type, then to String.</item>
    /// </list>
    /// </summary>
    internal static class SqlCeTypes
    {
        private static readonly Regex DateLike = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}(\.\d{1,7})?$", RegexOptions.Compiled);

        private static readonly string[] DateFormats =
        {
            "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-dd",
        };

        /// <summary>The .NET type of a declared SQL type name, or null when unknown or absent.</summary>
        public static Type FromDeclared(string declared)
        {
            if (string.IsNullOrWhiteSpace(declared)) return null;
            string t = declared.Trim().Trim('[', ']', '"').ToLowerInvariant();
            int p = t.IndexOf('(');
            if (p >= 0) t = t.Substring(0, p).Trim().TrimEnd(']');
            switch (t)
            {
                case "int": case "integer": return typeof(int);
                case "bit": return typeof(bool);
                case "datetime": return typeof(DateTime);
                case "nvarchar": return typeof(string);
                case "varbinary": return typeof(byte[]);
                default: return null;
            }
        }

        /// <summary>The SQL Server type name reported for a .NET column type.</summary>
        public static string SqlName(Type t)
        {
            if (t == typeof(int)) return "int";
            if (t == typeof(long)) return "bigint";
            if (t == typeof(bool)) return "bit";
            if (t == typeof(DateTime)) return "datetime";
            if (t == typeof(string)) return "nvarchar";
            if (t == typeof(double)) return "float";
            if (t == typeof(byte[])) return "varbinary";
            return "sql_variant";
        }

        /// <summary>Reads the current result set of <paramref name="r"/> to its end and types it.</summary>
        public static SqlCeResultSet Buffer(SqliteDataReader r)
        {
            int n = r.FieldCount;
            var names = new string[n];
            var declared = new Type[n];
            var isInteger = new bool[n];
            for (int i = 0; i < n; i++)
            {
                names[i] = r.GetName(i);
                string decl = r.GetDataTypeName(i) ?? "";
                declared[i] = FromDeclared(decl);
                isInteger[i] = decl.Trim().Equals("INTEGER", StringComparison.OrdinalIgnoreCase);
            }

            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[n];
                for (int i = 0; i < n; i++) row[i] = ReadRaw(r, i, declared[i]);
                rows.Add(row);
            }

            var types = new Type[n];
            for (int c = 0; c < n; c++)
            {
                Type target = declared[c];
                if (target == typeof(int) && isInteger[c] && !AllFitInt32(rows, c)) target = typeof(long);
                if (target == null || !TryConvertColumn(rows, c, target, false))
                {
                    target = Infer(rows, c);
                    if (!TryConvertColumn(rows, c, target, false))
                    {
                        target = typeof(string);
                        TryConvertColumn(rows, c, target, true);
                    }
                }
                types[c] = target;
            }
            foreach (var row in rows)
                for (int c = 0; c < n; c++)
                    if (row[c] == null) row[c] = DBNull.Value;

            return new SqlCeResultSet { Names = names, Types = types, Rows = rows };
        }

        /// <summary>
        /// The value as SQLite stores it (long, double, string, byte[]; null for NULL). Mono.Data.Sqlite
        /// converts by the declared type and throws on values that do not match it, so declared columns are
        /// probed with the typed getters, which throw InvalidCastException unless the storage class fits;
        /// the likely class is tried first.
        /// </summary>
        private static object ReadRaw(SqliteDataReader r, int i, Type declared)
        {
            if (r.IsDBNull(i)) return null;
            if (declared == null)
            {
                object v = r.GetValue(i);
                return v is DBNull ? null : v;
            }
            int first;
            if (declared == typeof(byte[])) first = 3;
            else if (declared == typeof(string) || declared == typeof(DateTime)) first = 2;
            else first = 0;
            for (int k = 0; k < 4; k++)
            {
                int probe = k == 0 ? first : (k <= first ? k - 1 : k);
                try
                {
                    switch (probe)
                    {
                        case 0: return r.GetInt64(i);
                        case 1: return r.GetDouble(i);
                        case 2: return r.GetString(i);
                        default:
                            object v = r.GetValue(i);
                            return v is DBNull ? null : v;
                    }
                }
                catch (InvalidCastException) { }
                catch (FormatException) { }
            }
            return null;
        }

        private static bool AllFitInt32(List<object[]> rows, int c)
        {
            foreach (var row in rows)
                if (row[c] is long l && (l < int.MinValue || l > int.MaxValue)) return false;
            return true;
        }

        private static Type Infer(List<object[]> rows, int c)
        {
            bool anyLong = false, anyDouble = false, anyString = false, anyBlob = false, anyOther = false;
            bool allFit = true, textAllDates = true, textAllNumeric = true, textHasFraction = false;
            foreach (var row in rows)
            {
                object v = row[c];
                if (v == null) continue;
                if (v is long l) { anyLong = true; if (l < int.MinValue || l > int.MaxValue) allFit = false; }
                else if (v is double) anyDouble = true;
                else if (v is string s)
                {
                    anyString = true;
                    if (!DateLike.IsMatch(s)) textAllDates = false;
                    string st = s.Trim();
                    if (st.Length > 0)
                    {
                        if (!double.TryParse(st, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) textAllNumeric = false;
                        else if (!long.TryParse(st, NumberStyles.Integer, CultureInfo.InvariantCulture, out long sl)) textHasFraction = true;
                        else if (sl < int.MinValue || sl > int.MaxValue) allFit = false;
                    }
                }
                else if (v is byte[]) anyBlob = true;
                else anyOther = true;
            }
            if (anyOther) return typeof(object);
            if (anyBlob) return anyLong || anyDouble || anyString ? typeof(string) : typeof(byte[]);
            if (anyString)
            {
                if ((anyLong || anyDouble) && textAllNumeric)
                    return anyDouble || textHasFraction ? typeof(double) : allFit ? typeof(int) : typeof(long);
                return textAllDates ? typeof(DateTime) : typeof(string);
            }
            if (anyDouble) return typeof(double);
            if (anyLong) return allFit ? typeof(int) : typeof(long);
            return typeof(string);
        }

        /// <summary>Converts column <paramref name="c"/> in place; false (and nothing changed) when a value does not convert.</summary>
        private static bool TryConvertColumn(List<object[]> rows, int c, Type t, bool force)
        {
            var converted = new object[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                object v = rows[i][c];
                if (v == null) continue;
                if (!TryConvert(v, t, out converted[i]))
                {
                    if (!force) return false;
                    converted[i] = Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            for (int i = 0; i < rows.Count; i++) rows[i][c] = converted[i];
            return true;
        }

        private static bool TryConvert(object v, Type t, out object result)
        {
            result = null;
            var inv = CultureInfo.InvariantCulture;
            if (t == typeof(object)) { result = v; return true; }
            if (t == typeof(string))
            {
                if (v is string s0) result = s0;
                else if (v is double d0) result = d0.ToString("R", inv);
                else if (v is byte[]) return false;
                else result = Convert.ToString(v, inv);
                return true;
            }
            if (t == typeof(int) || t == typeof(long) || t == typeof(bool))
            {
                long l;
                if (v is long l0) l = l0;
                else if (v is double d)
                {
                    if (t == typeof(bool)) { result = d != 0; return true; }
                    if (d != Math.Floor(d) || d < long.MinValue || d > long.MaxValue) return false;
                    l = (long)d;
                }
                else if (v is string s)
                {
                    s = s.Trim();
                    if (t == typeof(bool) && bool.TryParse(s, out bool b)) { result = b; return true; }
                    if (s.Length == 0) l = 0;   // T-SQL converts '' to 0
                    else if (!long.TryParse(s, NumberStyles.Integer, inv, out l)) return false;
                }
                else return false;
                if (t == typeof(bool)) { result = l != 0; return true; }
                if (t == typeof(long)) { result = l; return true; }
                if (l < int.MinValue || l > int.MaxValue) return false;
                result = (int)l;
                return true;
            }
            if (t == typeof(double))
            {
                if (v is string s)
                {
                    s = s.Trim();
                    if (s.Length == 0) s = "0";
                    if (!double.TryParse(s, NumberStyles.Float, inv, out double d)) return false;
                    result = d;
                    return true;
                }
                if (!(v is long) && !(v is double)) return false;
                result = Convert.ToDouble(v, inv);
                return true;
            }
            if (t == typeof(DateTime))
            {
                if (!(v is string s)) return false;
                s = s.Trim();
                if (DateTime.TryParseExact(s, DateFormats, inv, DateTimeStyles.None, out DateTime dt)
                    || DateTime.TryParse(s, inv, DateTimeStyles.None, out dt))
                {
                    result = dt;
                    return true;
                }
                return false;
            }
            if (t == typeof(byte[]))
            {
                if (!(v is byte[])) return false;
                result = v;
                return true;
            }
            return false;
        }
    }
}
