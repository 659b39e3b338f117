using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Caching;

namespace GARTATRO
{
    /// <summary>
    /// Database access. Works on SQL Server (SqlClient) or on SQL Server Compact (SqlCe),
    /// as Application["IsSqlServer"] says. Stored procedures run as such on SQL Server; in
    /// Compact mode, which has none, they run from their definitions in App_Data/schema.sql.
    /// </summary>
    public static class DB
    {
        private static Dictionary<string, string> procedures;
        private static readonly object procedures_lock = new object();
        /// <summary>The start of a batch that creates a stored procedure, after any comment lines.</summary>
        private const string ProcedureStart = @"^(?:\s*--[^\n]*\n)*\s*CREATE\s+PROCEDURE";

        public static bool IsSqlServer
        {
            get
            {
                var context = HttpContext.Current;
                object isSqlServer = context != null ? context.Application["IsSqlServer"] : null;
                return isSqlServer is bool ? (bool)isSqlServer : !ConnectionString.ToLowerInvariant().Contains(".sdf");
            }
        }

        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["Ralvorix"].ConnectionString; }
        }

        public static DbConnection NewConnection()
        {
            return IsSqlServer ? (DbConnection)new SqlConnection(ConnectionString) : new SqlCeConnection(ConnectionString);
        }

        public static IDbDataParameter NewDBParameter(string name, object value)
        {
            if (value == null) value = DBNull.Value;
            return IsSqlServer ? (IDbDataParameter)new SqlParameter(name, value) : new SqlCeParameter(name, value);
        }

        private static DbCommand NewCommand(DbConnection connection, string sql, CommandType type, IDbDataParameter[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = type;
            if (parameters != null)
            {
                foreach (var parameter in parameters) command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>readUncommitted reads without waiting for other transactions' locks (SQL Server only).</summary>
        private static DataTable Fill(string sql, CommandType type, int start, int count, bool readUncommitted, IDbDataParameter[] parameters)
        {
            using (var connection = NewConnection())
            using (var command = NewCommand(connection, sql, type, parameters))
            {
                connection.Open();
                if (readUncommitted && IsSqlServer) command.Transaction = connection.BeginTransaction(IsolationLevel.ReadUncommitted);
                var table = new DataTable();
                using (var reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                if (count > 0)
                {
                    var page = table.Clone();
                    for (int i = start; i < table.Rows.Count && i < start + count; i++) page.ImportRow(table.Rows[i]);
                    return page;
                }
                return table;
            }
        }

        public static DataTable ExecuteDataset(string sql)
        {
            return ExecuteDataset(sql, false);
        }

        public static DataTable ExecuteDataset(string sql, params IDbDataParameter[] parameters)
        {
            return ExecuteDataset(sql, false, parameters);
        }

        public static DataTable ExecuteDataset(string sql, bool readUncommitted, params IDbDataParameter[] parameters)
        {
            return Fill(sql, CommandType.Text, 0, 0, readUncommitted, parameters);
        }

        public static DataTable ExecuteObject(string procedure)
        {
            return ExecuteObject(procedure, false);
        }

        public static DataTable ExecuteObject(string procedure, bool readUncommitted, params IDbDataParameter[] parameters)
        {
            return ExecuteObject(procedure, 0, 0, readUncommitted, parameters);
        }

        /// <summary>Runs a stored procedure and returns count rows of its result from row start (count 0: all rows).</summary>
        public static DataTable ExecuteObject(string procedure, int start, int count, bool readUncommitted, params IDbDataParameter[] parameters)
        {
            if (IsSqlServer)
            {
                return Fill(procedure, CommandType.StoredProcedure, start, count, readUncommitted, parameters);
            }
            string body;
            if (!GetProcedures().TryGetValue(procedure, out body))
            {
                throw new SqlCeException(25501, "The stored procedure " + procedure + " does not exist.");
            }
            return Fill(body, CommandType.Text, start, count, readUncommitted, parameters);
        }

        public static int ExecuteNonQuery(string sql)
        {
            return ExecuteNonQuery(sql, new IDbDataParameter[0]);
        }

        public static int ExecuteNonQuery(string sql, IDbDataParameter[] parameters)
        {
            using (var connection = NewConnection())
            using (var command = NewCommand(connection, sql, CommandType.Text, parameters))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql)
        {
            using (var connection = NewConnection())
            using (var command = NewCommand(connection, sql, CommandType.Text, null))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Runs an INSERT and gives back the identity of the new row.</summary>
        public static int ExecuteInsert(string sql, out int identity, IDbDataParameter[] parameters)
        {
            using (var connection = NewConnection())
            using (var command = NewCommand(connection, sql, CommandType.Text, parameters))
            {
                connection.Open();
                int rows = command.ExecuteNonQuery();
                using (var identityCommand = NewCommand(connection, "SELECT @@IDENTITY", CommandType.Text, null))
                {
                    identity = Convert.ToInt32(identityCommand.ExecuteScalar());
                }
                return rows;
            }
        }

        /// <summary>
        /// The result of sqlCode (SQL text, or the name of a stored procedure), kept for the given minutes under key.
        /// With background, an expired result is given back once more while a new one is read on another thread.
        /// </summary>
        public static DataTable GetDataFromCache(bool background, int minutes, string key, string sqlCode)
        {
            var cache = HttpRuntime.Cache;
            var fresh = cache["DB_" + key] as DataTable;
            if (fresh != null) return fresh;

            var stale = cache["DB_stale_" + key] as DataTable;
            Func<DataTable> read = () =>
            {
                var table = Regex.IsMatch(sqlCode, @"^\w+$") ? ExecuteObject(sqlCode) : ExecuteDataset(sqlCode);
                cache.Insert("DB_" + key, table, null, DateTime.Now.AddMinutes(minutes), Cache.NoSlidingExpiration);
                cache.Insert("DB_stale_" + key, table);
                return table;
            };
            if (background && stale != null)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(state =>
                {
                    try { read(); } catch { }
                });
                return stale;
            }
            return read();
        }

        /// <summary>The stored procedures of App_Data/schema.sql: [-- comment lines] CREATE PROCEDURE name [params] AS body, up to GO.</summary>
        public static Dictionary<string, string> GetProcedures()
        {
            lock (procedures_lock)
            {
                if (procedures == null)
                {
                    procedures = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var batch in SchemaBatches())
                    {
                        var match = Regex.Match(batch, ProcedureStart + @"\s+(?:dbo\.)?\[?(\w+)\]?.*?\bAS\b\s*(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
                        if (match.Success) procedures[match.Groups[1].Value] = match.Groups[2].Value;
                    }
                }
                return procedures;
            }
        }

        private static IEnumerable<string> SchemaBatches()
        {
            string schema = File.ReadAllText(HttpRuntime.AppDomainAppPath + "App_Data/schema.sql");
            return Regex.Split(schema, @"^\s*GO\s*$", RegexOptions.Multiline);
        }

        /// <summary>Creates the Compact database from App_Data/schema.sql when its file is missing.</summary>
        public static void CreateDatabaseIfMissing()
        {
            if (IsSqlServer) return;
            try
            {
                using (var connection = NewConnection()) connection.Open();
                return;
            }
            catch (SqlCeException e) when (e.NativeError == 25046)
            {
            }
            new SqlCeEngine(ConnectionString).CreateDatabase();
            foreach (var batch in SchemaBatches())
            {
                if (batch.Trim().Length == 0 || Regex.IsMatch(batch, ProcedureStart, RegexOptions.IgnoreCase)) continue;
                ExecuteNonQuery(batch);
            }
        }
    }
}
