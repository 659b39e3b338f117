// Stand-in for SQL Server Compact 4.0 over SQLite: a command parameter (@name), bound to SQLite by value.
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private string _name = "";
        private object _value;
        private DbType? _dbType;

        public SqlCeParameter() { }

        public SqlCeParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public override string ParameterName
        {
            get { return _name; }
            set { _name = value ?? ""; }
        }

        public override object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>Set explicitly, or else taken from the type of <see cref="Value"/>.</summary>
        public override DbType DbType
        {
            get { return _dbType ?? DbTypeOf(_value); }
            set { _dbType = value; }
        }

        public override void ResetDbType() { _dbType = null; }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        /// <summary>
        /// The value as SQLite stores it: NULL for null/DBNull, DateTime as 'yyyy-MM-dd HH:mm:ss.fff' text,
        /// bool as 0/1, integers as Int64, decimal/float as Double, Guid as text, enums as their number.
        /// </summary>
        internal object SqliteValue
        {
            get
            {
                object v = _value;
                if (v == null || v is DBNull) return DBNull.Value;
                if (v is DateTime dt) return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                if (v is DateTimeOffset dto) return dto.DateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                if (v is bool b) return b ? 1L : 0L;
                if (v is Guid g) return g.ToString();
                if (v is Enum) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                if (v is char c) return c.ToString();
                if (v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint || v is long)
                    return Convert.ToInt64(v, CultureInfo.InvariantCulture);
                if (v is ulong || v is float || v is double || v is decimal)
                    return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                if (v is TimeSpan ts) return ts.ToString();
                return v;   // string, byte[]
            }
        }

        private static DbType DbTypeOf(object v)
        {
            if (v == null || v is DBNull) return DbType.Object;
            switch (Type.GetTypeCode(v.GetType()))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.String;
            }
            if (v is byte[]) return DbType.Binary;
            return DbType.Object;
        }
    }
}
