// Stand-in for SQL Server Compact 4.0 over SQLite: a reader over the (buffered, typed) results of a command.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Reads the result sets of a command. They were read whole from SQLite when the command ran and
    /// carry the .NET types SQL Server returns (see SqlCeTypes).
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly List<SqlCeResultSet> _sets;
        private readonly int _recordsAffected;
        private readonly SqlCeConnection _closeConnection;
        private int _set;
        private int _row = -1;
        private bool _closed;

        internal SqlCeDataReader(List<SqlCeResultSet> sets, int recordsAffected, SqlCeConnection closeConnection)
        {
            _sets = sets;
            _recordsAffected = recordsAffected;
            _closeConnection = closeConnection;
        }

        private SqlCeResultSet Current
        {
            get
            {
                if (_closed) throw new InvalidOperationException("The reader is closed.");
                return _set < _sets.Count ? _sets[_set] : null;
            }
        }

        private object[] CurrentRow
        {
            get
            {
                var s = Current;
                if (s == null || _row < 0 || _row >= s.Rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
                return s.Rows[_row];
            }
        }

        public override int Depth => 0;
        public override int FieldCount => Current?.Names.Length ?? 0;
        public override bool HasRows => (Current?.Rows.Count ?? 0) > 0;
        public override bool IsClosed => _closed;
        public override int RecordsAffected => _recordsAffected;

        public override bool Read()
        {
            var s = Current;
            if (s == null || _row + 1 >= s.Rows.Count) { if (s != null) _row = s.Rows.Count; return false; }
            _row++;
            return true;
        }

        public override bool NextResult()
        {
            if (_closed) return false;
            _set++;
            _row = -1;
            return _set < _sets.Count;
        }

        public override void Close()
        {
            if (_closed) return;
            _closed = true;
            _closeConnection?.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public override string GetName(int ordinal) => Current.Names[ordinal];
        public override Type GetFieldType(int ordinal) => Current.Types[ordinal];
        public override string GetDataTypeName(int ordinal) => SqlCeTypes.SqlName(Current.Types[ordinal]);

        /// <summary>The column of that name; the exact name first, then ignoring case.</summary>
        public override int GetOrdinal(string name)
        {
            var names = Current?.Names ?? new string[0];
            for (int i = 0; i < names.Length; i++) if (names[i] == name) return i;
            for (int i = 0; i < names.Length; i++) if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException(name);
        }

        public override object GetValue(int ordinal) => CurrentRow[ordinal];

        public override int GetValues(object[] values)
        {
            var row = CurrentRow;
            int n = Math.Min(values.Length, row.Length);
            Array.Copy(row, values, n);
            return n;
        }

        public override bool IsDBNull(int ordinal) => CurrentRow[ordinal] is DBNull;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));

        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) { object v = GetValue(ordinal); return v is Guid g ? g : new Guid(Convert.ToString(v, CultureInfo.InvariantCulture)); }
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal), CultureInfo.InvariantCulture);
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])GetValue(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        /// <summary>A minimal schema table: name, ordinal, type and nullability of each column.</summary>
        public override DataTable GetSchemaTable()
        {
            var s = Current;
            if (s == null) return null;
            var t = new DataTable("SchemaTable");
            t.Columns.Add(SchemaTableColumn.ColumnName, typeof(string));
            t.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(int));
            t.Columns.Add(SchemaTableColumn.ColumnSize, typeof(int));
            t.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
            t.Columns.Add(SchemaTableColumn.AllowDBNull, typeof(bool));
            t.Columns.Add(SchemaTableColumn.IsKey, typeof(bool));
            t.Columns.Add(SchemaTableColumn.IsUnique, typeof(bool));
            t.Columns.Add(SchemaTableOptionalColumn.IsAutoIncrement, typeof(bool));
            t.Columns.Add(SchemaTableOptionalColumn.IsReadOnly, typeof(bool));
            t.Columns.Add("DataTypeName", typeof(string));
            for (int i = 0; i < s.Names.Length; i++)
                t.Rows.Add(s.Names[i], i, -1, s.Types[i], true, false, false, false, false, SqlCeTypes.SqlName(s.Types[i]));
            return t;
        }
    }
}
