// Stand-in for SQL Server Compact 4.0 over SQLite: runs T-SQL text, translated statement by statement, on SQLite.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A command. Its text is T-SQL (one statement or a script: GO lines, ';', IF … ELSE);
    /// TSqlTranslator turns it into SQLite statements, which run one after the other. Every SQLite error
    /// becomes a SqlCeException. Results are read whole and typed as SQL Server types them.
    /// </summary>
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection _parameters = new SqlCeParameterCollection();
        private string _text = "";

        public SqlCeCommand() { }

        public SqlCeCommand(string commandText) { CommandText = commandText; }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
            : this(commandText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText
        {
            get { return _text; }
            set { _text = value ?? ""; }
        }

        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new SqlCeConnection Connection { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (SqlCeConnection)value; }
        }

        public new SqlCeParameterCollection Parameters => _parameters;
        protected override DbParameterCollection DbParameterCollection => _parameters;

        public new SqlCeTransaction Transaction { get; set; }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (SqlCeTransaction)value; }
        }

        public new SqlCeParameter CreateParameter() => new SqlCeParameter();
        protected override DbParameter CreateDbParameter() => CreateParameter();

        public override void Cancel() { }
        public override void Prepare() { }

        /// <summary>Runs the text; the rows changed by its INSERT/UPDATE/DELETE statements, or -1 when there were none.</summary>
        public override int ExecuteNonQuery()
        {
            Run(out int affected);
            return affected;
        }

        /// <summary>The first column of the first row of the first result set, typed; null when there is no row.</summary>
        public override object ExecuteScalar()
        {
            var sets = Run(out _);
            return sets.Count > 0 && sets[0].Rows.Count > 0 && sets[0].Names.Length > 0 ? sets[0].Rows[0][0] : null;
        }

        public new SqlCeDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlCeDataReader ExecuteReader(CommandBehavior behavior)
        {
            var sets = Run(out int affected);
            return new SqlCeDataReader(sets, affected,
                (behavior & CommandBehavior.CloseConnection) != 0 ? Connection : null);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        private List<SqlCeResultSet> Run(out int affected)
        {
            if (Connection == null) throw new InvalidOperationException("The Connection property has not been set.");
            if (Connection.State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");

            List<TSqlStatement> statements;
            try
            {
                statements = TSqlTranslator.Translate(_text);
            }
            catch (Exception e) when (!(e is SqlCeException))
            {
                throw new SqlCeException(SqlCeException.CommandError, "The command could not be translated: " + e.Message + " [ " + _text + " ]", e);
            }
            var sets = new List<SqlCeResultSet>();
            affected = -1;
            RunAll(statements, sets, ref affected);
            return sets;
        }

        private void RunAll(List<TSqlStatement> statements, List<SqlCeResultSet> sets, ref int affected)
        {
            foreach (var s in statements)
            {
                if (s.Sql != null)
                {
                    RunOne(s, sets, ref affected);
                    continue;
                }
                // IF <condition> … [ELSE …]: the condition runs as SELECT CASE WHEN <condition> THEN 1 ELSE 0 END.
                var result = new List<SqlCeResultSet>();
                int ignored = -1;
                RunOne(s.Condition, result, ref ignored);
                bool yes = result.Count > 0 && result[0].Rows.Count > 0 && Convert.ToInt64(result[0].Rows[0][0]) != 0;
                RunAll(yes ? s.Then : s.Else, sets, ref affected);
            }
        }

        private void RunOne(TSqlStatement s, List<SqlCeResultSet> sets, ref int affected)
        {
            using (var cmd = new SqliteCommand(s.Sql, Connection.Inner))
            {
                if (Transaction?.Inner != null) cmd.Transaction = Transaction.Inner;
                cmd.CommandTimeout = CommandTimeout;
                foreach (string name in s.ParameterNames)
                {
                    int i = _parameters.IndexOf(name);
                    if (i < 0)
                        throw new SqlCeException(SqlCeException.CommandError, "A parameter is missing: " + name + " [ " + s.Sql + " ]");
                    cmd.Parameters.Add(new SqliteParameter(name, _parameters[i].SqliteValue));
                }
                try
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        if (r.FieldCount > 0) sets.Add(SqlCeTypes.Buffer(r));
                        r.Close();
                        if (s.IsDml && r.RecordsAffected >= 0) affected = Math.Max(affected, 0) + r.RecordsAffected;
                    }
                }
                catch (SqliteException e)
                {
                    throw SqlCeException.From(e, s.Sql);
                }
            }
        }
    }
}
