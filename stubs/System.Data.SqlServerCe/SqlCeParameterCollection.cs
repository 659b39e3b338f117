// Stand-in for SQL Server Compact 4.0 over SQLite: the parameters of a command.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> _items = new List<SqlCeParameter>();

        public new SqlCeParameter this[int index]
        {
            get { return _items[index]; }
            set { _items[index] = value; }
        }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _items.Add(value ?? throw new ArgumentNullException(nameof(value)));
            return value;
        }

        public override int Add(object value)
        {
            Add(Cast(value));
            return _items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values) Add(v);
        }

        public override void Clear() => _items.Clear();
        public override bool Contains(object value) => value is SqlCeParameter p && _items.Contains(p);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);
        public override int Count => _items.Count;
        public override IEnumerator GetEnumerator() => _items.GetEnumerator();
        public override int IndexOf(object value) => value is SqlCeParameter p ? _items.IndexOf(p) : -1;

        /// <summary>Finds a parameter by name, ignoring case and a leading '@'.</summary>
        public override int IndexOf(string parameterName)
        {
            string want = Bare(parameterName);
            for (int i = 0; i < _items.Count; i++)
                if (string.Equals(Bare(_items[i].ParameterName), want, StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        public override void Insert(int index, object value) => _items.Insert(index, Cast(value));
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;
        public override object SyncRoot => ((ICollection)_items).SyncRoot;
        public override void Remove(object value) => _items.Remove(Cast(value));
        public override void RemoveAt(int index) => _items.RemoveAt(index);

        public override void RemoveAt(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i >= 0) _items.RemoveAt(i);
        }

        protected override DbParameter GetParameter(int index) => _items[index];

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0) throw new IndexOutOfRangeException("No parameter named " + parameterName + ".");
            return _items[i];
        }

        protected override void SetParameter(int index, DbParameter value) => _items[index] = Cast(value);

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            int i = IndexOf(parameterName);
            if (i < 0) Add(Cast(value)); else _items[i] = Cast(value);
        }

        internal static string Bare(string name) => (name ?? "").TrimStart('@', ':', '$');

        private static SqlCeParameter Cast(object value) =>
            value as SqlCeParameter ?? throw new InvalidCastException("The parameter is not a SqlCeParameter.");
    }
}
