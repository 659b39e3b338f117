// Stand-in for SQL Server Compact 4.0 over SQLite: fills DataTables/DataSets from a SqlCeCommand.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>Fill(DataTable) and Fill(DataSet) come from DbDataAdapter; the columns get the reader's .NET types.</summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public new SqlCeCommand SelectCommand
        {
            get { return (SqlCeCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
