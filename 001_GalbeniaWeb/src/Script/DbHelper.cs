using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Runs SQL and stored procedures on SQL Server. Parameters added with AddParameter go to the
    /// next command and are cleared after it. The connection stays open from the first command
    /// until Dispose. Field names of rows read into hash objects are lowered unless
    /// FieldNameToLower is turned off.
    /// </summary>
    public class DbHelper : IDisposable
    {
        /// <summary>
        /// The name, in the connectionStrings of Web.config, of the database that
        /// GetContextDbHelper opens when no IDbHelperCreator is registered.
        /// </summary>
        public const string ConnectionStringName = "ConnectionString";

        private const string ReturnValueName = "@RETURN_VALUE";
        private const string ContextKey = "__Galbenia.Web.Script.DbHelper";

        private readonly string connectionString;
        private SqlConnection connection;
        private readonly bool ownsConnection;
        private SqlTransaction transaction;
        private SqlCommand command;
        private readonly List<SqlParameter> parameters = new List<SqlParameter>();
        private IHashObject outputParameters;
        private bool fieldNameToLower = true;
        private bool isLoggingSql = true;
        private bool isSelecting;
        private int commandTimeout = 30;
        private DbHelperCommandKind commandKind;
        private bool disposed;

        public DbHelper(string connectionString)
            : this(connectionString, true)
        {
        }

        public DbHelper(string connectionString, bool fieldNameToLower)
            : this(connectionString, fieldNameToLower, true)
        {
        }

        public DbHelper(string connectionString, bool fieldNameToLower, bool isLoggingSql)
        {
            if (String.IsNullOrEmpty(connectionString)) throw new ArgumentNullException("connectionString");
            this.connectionString = connectionString;
            this.fieldNameToLower = fieldNameToLower;
            this.isLoggingSql = isLoggingSql;
            this.ownsConnection = true;
            TrackUsage(true);
        }

        /// <summary>
        /// Works on a connection the caller owns: Dispose leaves it open.
        /// </summary>
        public DbHelper(SqlConnection connection, bool fieldNameToLower)
        {
            if (connection == null) throw new ArgumentNullException("connection");
            this.connection = connection;
            this.connectionString = connection.ConnectionString;
            this.fieldNameToLower = fieldNameToLower;
            this.ownsConnection = false;
            TrackUsage(true);
        }

        #region Context helper

        /// <summary>
        /// The helper of the current request (or thread, outside a request), created on first use
        /// by Settings.DbHelperCreator, or else on the connection string named
        /// ConnectionStringName in Web.config.
        /// </summary>
        public static DbHelper GetContextDbHelper()
        {
            HttpContext context = HttpContext.Current;
            DbHelper helper = context != null ? context.Items[ContextKey] as DbHelper : threadHelper;
            if (helper == null || helper.disposed)
            {
                helper = CreateDefaultDbHelper();
                if (context != null) context.Items[ContextKey] = helper;
                else threadHelper = helper;
            }
            return helper;
        }

        [ThreadStatic]
        private static DbHelper threadHelper;

        private static DbHelper CreateDefaultDbHelper()
        {
            IDbHelperCreator creator = Settings.DbHelperCreator;
            if (creator != null)
            {
                return creator.CreateDbHelper();
            }
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[ConnectionStringName];
            if (settings == null || String.IsNullOrEmpty(settings.ConnectionString))
            {
                throw new ConfigurationErrorsException("Web.config 中没有配置数据库连接串 " + ConnectionStringName);
            }
            return new DbHelper(settings.ConnectionString);
        }

        #endregion

        #region Properties

        public string ConnectionString { get { return connectionString; } }

        public DbConnection Connection
        {
            get { EnsureOpen(); return connection; }
        }

        /// <summary>
        /// The command last prepared or run; set its text and type to run it by hand.
        /// </summary>
        public DbCommand Command
        {
            get
            {
                if (command == null)
                {
                    command = new SqlCommand();
                    command.Connection = (SqlConnection)Connection;
                    command.Transaction = transaction;
                    command.CommandTimeout = commandTimeout;
                }
                return command;
            }
        }

        /// <summary>
        /// SqlClient talks to SQL Server only.
        /// </summary>
        public DbType DbType
        {
            get { return DbType.Sql2000; }
        }

        public bool FieldNameToLower
        {
            get { return fieldNameToLower; }
            set { fieldNameToLower = value; }
        }

        /// <summary>
        /// Whether the commands go to the SQL log when the log module runs.
        /// </summary>
        public bool IsLoggingSql
        {
            get { return isLoggingSql; }
            set { isLoggingSql = value; }
        }

        /// <summary>
        /// Marks a helper that only reads, such as one a pager queries with.
        /// </summary>
        public bool IsSelecting
        {
            get { return isSelecting; }
            set { isSelecting = value; }
        }

        public int CommandTimeout
        {
            get { return commandTimeout; }
            set { commandTimeout = value; }
        }

        public bool HasBegunTransaction { get { return transaction != null; } }

        /// <summary>
        /// The output parameters of the last procedure, keyed by their names with the '@'.
        /// </summary>
        public IHashObject OutputParameters { get { return outputParameters; } }

#endregion

        #region Parameters

        /// <summary>
        /// Returns the parameter, so that a caller can set its type (e.g. a table-valued one).
        /// </summary>
        public DbParameter AddParameter(string name, object value)
        {
            SqlParameter parameter = new SqlParameter(ParameterName(name), value ?? DBNull.Value);
            parameters.Add(parameter);
            return parameter;
        }

        public void AddOutputParameter(string name, object value)
        {
            parameters.Add(NewOutputParameter(name, value, ParameterDirection.Output));
        }

        public void AddInputOutputParameter(string name, object value)
        {
            parameters.Add(NewOutputParameter(name, value, ParameterDirection.InputOutput));
        }

        private static SqlParameter NewOutputParameter(string name, object value, ParameterDirection direction)
        {
            SqlParameter p = new SqlParameter(ParameterName(name), value ?? DBNull.Value);
            p.Direction = direction;
            if (value is string)
            {
                p.Size = 4000;
            }
            else if (value is decimal || value is double)
            {
                p.Precision = 38;
                p.Scale = 10;
            }
            return p;
        }

        private static string ParameterName(string name)
        {
            return name.StartsWith("@") ? name : "@" + name;
        }

        /// <summary>
        /// Drops characters that a log column cannot keep (control characters other than tab
        /// and line breaks) from text that is stored as a parameter value.
        /// </summary>
        public static string CheckParameter(string value)
        {
            if (value == null) return null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c >= ' ' || c == '\t' || c == '\r' || c == '\n') sb.Append(c);
            }
            return sb.ToString();
        }

        #endregion

        #region SQL

        public DataTable ExecuteSQL(string sql)
        {
            return Fill(PrepareSql(sql), sql)[0];
        }

        /// <summary>
        /// Runs sql with each entry of parameters as the parameter of its name.
        /// </summary>
        public DataTable ExecuteSQL(string sql, IHashObject parameters)
        {
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> pair in parameters) AddParameter(pair.Key, pair.Value);
            }
            return ExecuteSQL(sql);
        }

        /// <summary>
        /// Runs the query's statement with its parameters.
        /// </summary>
        public DataTable ExecuteSQL(SelectQuery query)
        {
            return ExecuteSQL(query.Sql, query.Parameters);
        }

        public int ExecuteNonQuerySQL(string sql)
        {
            return Run(PrepareSql(sql), sql, delegate(SqlCommand cmd) { return cmd.ExecuteNonQuery(); }, 0);
        }

        public object ExecuteScalerSQL(string sql)
        {
            return NullIfDBNull(Run(PrepareSql(sql), sql, delegate(SqlCommand cmd) { return cmd.ExecuteScalar(); }, 1));
        }

        /// <summary>
        /// Runs sql with names[i] as the parameter of value values[i].
        /// </summary>
        public object ExecuteScalerSQL(string sql, string[] names, object[] values)
        {
            for (int i = 0; i < names.Length; i++) AddParameter(names[i], values[i]);
            return ExecuteScalerSQL(sql);
        }

        /// <summary>
        /// The first column of the first row as an int; no row or a null value gives 0.
        /// </summary>
        public int ExecuteIntSQL(string sql)
        {
            object value = ExecuteScalerSQL(sql);
            return value == null ? 0 : Convert.ToInt32(value);
        }

        public IHashObjectList Select(string sql)
        {
            return ToHashObjectList(ExecuteSQL(sql));
        }

        public IHashObjectList Select(string sql, IHashObject parameters)
        {
            return ToHashObjectList(ExecuteSQL(sql, parameters));
        }

        /// <summary>
        /// The rows of the query in the compact form that pagers send to the client.
        /// </summary>
        public object ExecuteItemList(string sql)
        {
            DataTable table = ExecuteSQL(sql);
            return DataTableToItemList(table, 0, -1);
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public IHashObject SelectFirstRow(string sql)
        {
            DataTable table = ExecuteSQL(sql);
            return table.Rows.Count == 0 ? null : RowToHashObject(table.Rows[0]);
        }

        public IHashObject SelectSingleRow(string sql)
        {
            return SelectFirstRow(sql);
        }

        public DataRow ExecuteFirstRowSQL(string sql)
        {
            DataTable table = ExecuteSQL(sql);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        public DataRow ExecuteSingleRowSQL(string sql)
        {
            return ExecuteFirstRowSQL(sql);
        }

        public bool TableExists(string tableName)
        {
            AddParameter("tableName", tableName);
            return ExecuteIntSQL("SELECT COUNT(*) FROM sysobjects WHERE name = @tableName AND xtype = 'U'") > 0;
        }

        /// <summary>
        /// The number of rows in the table.
        /// </summary>
        public int GetCount(string tableName)
        {
            return ExecuteIntSQL("SELECT COUNT(*) FROM [" + tableName + "]");
        }

        /// <summary>
        /// Inserts one row: each key is a column, each value a parameter.
        /// </summary>
        public int Insert(string tableName, IDictionary<string, object> data)
        {
            List<string> columns = new List<string>();
            List<string> names = new List<string>();
            int i = 0;
            foreach (KeyValuePair<string, object> pair in data)
            {
                string name = "@p" + i++;
                columns.Add("[" + pair.Key + "]");
                names.Add(name);
                AddParameter(name, pair.Value);
            }
            return ExecuteNonQuerySQL("INSERT INTO [" + tableName + "] (" + String.Join(", ", columns.ToArray())
                + ") VALUES (" + String.Join(", ", names.ToArray()) + ")");
        }

        /// <summary>
        /// Inserts one row: fields[i] is the column of values[i].
        /// </summary>
        public int Insert(string tableName, string[] fields, object[] values)
        {
            return Insert(tableName, new HashObject(fields, values));
        }

        /// <summary>
        /// Updates the rows whose keyField equals data[keyField] with the other values of data.
        /// </summary>
        public int Update(string tableName, string keyField, IDictionary<string, object> data)
        {
            List<string> sets = new List<string>();
            int i = 0;
            foreach (KeyValuePair<string, object> pair in data)
            {
                if (String.Equals(pair.Key, keyField, StringComparison.OrdinalIgnoreCase)) continue;
                string name = "@p" + i++;
                sets.Add("[" + pair.Key + "] = " + name);
                AddParameter(name, pair.Value);
            }
            AddParameter("@key", data[keyField]);
            return ExecuteNonQuerySQL("UPDATE [" + tableName + "] SET " + String.Join(", ", sets.ToArray())
                + " WHERE [" + keyField + "] = @key");
        }

        public int Delete(string tableName, string keyField, object keyValue)
        {
            AddParameter("@key", keyValue);
            return ExecuteNonQuerySQL("DELETE FROM [" + tableName + "] WHERE [" + keyField + "] = @key");
        }

        #endregion

        #region Procedures

        public DataTable ExecuteProcedure(string procedureName, params object[] values)
        {
            return Fill(PrepareProcedure(procedureName, values, null), procedureName)[0];
        }

        public DataTable ExecuteProcedure(string procedureName, IHashObject queryParams)
        {
            return Fill(PrepareProcedure(procedureName, null, queryParams), procedureName)[0];
        }

        /// <summary>
        /// Every result set of the procedure.
        /// </summary>
        public DataTable[] ExecuteProcedureEx(string procedureName, params object[] values)
        {
            return Fill(PrepareProcedure(procedureName, values, null), procedureName);
        }

        public DataTable[] ExecuteProcedureEx(string procedureName, IHashObject queryParams)
        {
            return Fill(PrepareProcedure(procedureName, null, queryParams), procedureName);
        }

        public IHashObjectList ProcedureSelect(string procedureName, params object[] values)
        {
            return ToHashObjectList(ExecuteProcedure(procedureName, values));
        }

        public IHashObjectList ProcedureSelect(string procedureName, IHashObject queryParams)
        {
            return ToHashObjectList(ExecuteProcedure(procedureName, queryParams));
        }

        public IHashObjectList ProcedureSelectAndReturnValue(string procedureName, out int returnValue, params object[] values)
        {
            IHashObjectList list = ProcedureSelect(procedureName, values);
            returnValue = ReturnValue();
            return list;
        }

        public IHashObjectList ProcedureSelectAndOutputParameter(string procedureName, out IHashObject outputs, params object[] values)
        {
            IHashObjectList list = ProcedureSelect(procedureName, values);
            outputs = outputParameters;
            return list;
        }

        public IHashObjectList ProcedureSelectAndOutputParameter(string procedureName, out IHashObject outputs, IHashObject queryParams)
        {
            IHashObjectList list = ProcedureSelect(procedureName, queryParams);
            outputs = outputParameters;
            return list;
        }

        public int ExecuteNonQueryProcedure(string procedureName, params object[] values)
        {
            SqlCommand cmd = PrepareProcedure(procedureName, values, null);
            return Run(cmd, procedureName, delegate(SqlCommand c) { return c.ExecuteNonQuery(); }, 0);
        }

        public int ExecuteNonQueryProcedure(string procedureName, IHashObject queryParams)
        {
            SqlCommand cmd = PrepareProcedure(procedureName, null, queryParams);
            return Run(cmd, procedureName, delegate(SqlCommand c) { return c.ExecuteNonQuery(); }, 0);
        }

        public object ExecuteScalerProcedure(string procedureName, params object[] values)
        {
            SqlCommand cmd = PrepareProcedure(procedureName, values, null);
            return NullIfDBNull(Run(cmd, procedureName, delegate(SqlCommand c) { return c.ExecuteScalar(); }, 1));
        }

        /// <summary>
        /// Runs the procedure and gives its RETURN value.
        /// </summary>
        public int ExecuteReturnValueProcedure(string procedureName, params object[] values)
        {
            ExecuteNonQueryProcedure(procedureName, values);
            return ReturnValue();
        }

        public int ExecuteReturnValueProcedure(string procedureName, IHashObject queryParams)
        {
            ExecuteNonQueryProcedure(procedureName, queryParams);
            return ReturnValue();
        }

        public DataTable ExecuteProcedureAndReturnValue(string procedureName, ref int returnValue, params object[] values)
        {
            DataTable table = ExecuteProcedure(procedureName, values);
            returnValue = ReturnValue();
            return table;
        }

        /// <summary>
        /// Runs the procedure with the parameters added before and gives its RETURN value.
        /// </summary>
        public int ExecuteProcedureAndReturnValue(string procedureName)
        {
            int returnValue = 0;
            ExecuteProcedureAndReturnValue(procedureName, ref returnValue);
            return returnValue;
        }

        public DataTable ExecuteProcedureAndOutputParameter(string procedureName, out IHashObject outputs, params object[] values)
        {
            DataTable table = ExecuteProcedure(procedureName, values);
            outputs = outputParameters;
            return table;
        }

        public DataTable ExecuteProcedureAndOutputParameter(string procedureName, out IHashObject outputs, IHashObject queryParams)
        {
            DataTable table = ExecuteProcedure(procedureName, queryParams);
            outputs = outputParameters;
            return table;
        }

        /// <summary>
        /// Runs the procedure and gives its output parameters.
        /// </summary>
        public IHashObject ExecuteOutputParameterProcedure(string procedureName, params object[] values)
        {
            ExecuteNonQueryProcedure(procedureName, values);
            return outputParameters;
        }

        public IHashObject ExecuteOutputParameterProcedure(string procedureName, IHashObject queryParams)
        {
            ExecuteNonQueryProcedure(procedureName, queryParams);
            return outputParameters;
        }

        public int ExecuteOutputParameterProcedureAndReturnValue(string procedureName, out IHashObject outputs, params object[] values)
        {
            ExecuteNonQueryProcedure(procedureName, values);
            outputs = outputParameters;
            return ReturnValue();
        }

        public int ExecuteOutputParameterProcedureAndReturnValue(string procedureName, out IHashObject outputs, IHashObject queryParams)
        {
            ExecuteNonQueryProcedure(procedureName, queryParams);
            outputs = outputParameters;
            return ReturnValue();
        }

        /// <summary>
        /// Runs the procedure and gives the value of its last output parameter.
        /// </summary>
        public object ExecuteOutputLastParameterProcedure(string procedureName, params object[] values)
        {
            SqlCommand cmd = PrepareProcedure(procedureName, values, null);
            Run(cmd, procedureName, delegate(SqlCommand c) { return c.ExecuteNonQuery(); }, 0);
            for (int i = cmd.Parameters.Count - 1; i >= 0; i--)
            {
                SqlParameter p = cmd.Parameters[i];
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput)
                {
                    return NullIfDBNull(p.Value);
                }
            }
            return null;
        }

        private int ReturnValue()
        {
            object value = command != null && command.Parameters.Contains(ReturnValueName) ? command.Parameters[ReturnValueName].Value : null;
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        #endregion

        #region Transactions

        public void BeginTransaction()
        {
            if (transaction != null) throw new InvalidOperationException("事务已经开始");
            EnsureOpen();
            transaction = connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            if (transaction == null) throw new InvalidOperationException("事务没有开始");
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            if (transaction == null) return;
            transaction.Rollback();
            transaction = null;
        }

        #endregion

        #region Data conversion

        /// <summary>
        /// Rows of a query as the client binds them: the field names once, then each row's
        /// values in that order.
        /// </summary>
        public sealed class _ScriptDbItemList
        {
            public string[] fields;
            public object[][] rows;

            public _ScriptDbItemList(string[] fields, object[][] rows)
            {
                this.fields = fields;
                this.rows = rows;
            }
        }

        /// <summary>
        /// Rows first .. first + count - 1 of the table's default view (all rows from first when
        /// count is negative), in the compact form of _ScriptDbItemList.
        /// </summary>
        public static object DataTableToItemList(DataTable table, int first, int count)
        {
            string[] fields = new string[table.Columns.Count];
            for (int i = 0; i < fields.Length; i++) fields[i] = table.Columns[i].ColumnName;
            DataView view = table.DefaultView;
            int start = Math.Max(first, 0);
            int last = count < 0 ? view.Count : Math.Min(view.Count, start + count);
            List<object[]> rows = new List<object[]>();
            for (int r = start; r < last; r++)
            {
                object[] values = view[r].Row.ItemArray;
                for (int i = 0; i < values.Length; i++) if (values[i] is DBNull) values[i] = null;
                rows.Add(values);
            }
            return new _ScriptDbItemList(fields, rows.ToArray());
        }

        public static IHashObjectList DataTableToObjectList(DataTable table)
        {
            return DataTableToObjectList(table, 0, -1);
        }

        public static IHashObjectList DataTableToObjectList(DataTable table, int first, int count)
        {
            HashObjectList list = new HashObjectList();
            DataView view = table.DefaultView;
            int last = count < 0 ? view.Count : Math.Min(view.Count, first + count);
            for (int i = Math.Max(first, 0); i < last; i++)
            {
                list.Add(DataRowToObject(view[i].Row));
            }
            return list;
        }

        public static IHashObject DataRowToObject(DataRow row)
        {
            return RowToHashObject(row, false);
        }

        /// <summary>
        /// The first row, or null for an empty table.
        /// </summary>
        public static IHashObject DataTableFirstRowToObject(DataTable table)
        {
            return table.Rows.Count == 0 ? null : DataRowToObject(table.Rows[0]);
        }

        /// <summary>
        /// The index, in the table's default view, of the first row whose keyField equals
        /// keyValue; -1 when none does.
        /// </summary>
        public static int IndexOfRow(DataTable table, string keyField, object keyValue)
        {
            if (table == null) return -1;
            DataView view = table.DefaultView;
            for (int i = 0; i < view.Count; i++)
            {
                object value = view[i][keyField];
                if (value != null && !(value is DBNull) && keyValue != null
                    && Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) == Convert.ToString(keyValue, System.Globalization.CultureInfo.InvariantCulture))
                {
                    return i;
                }
            }
            return -1;
        }

        public static ulong NewCuid()
        {
            return Cuid.NewCuid();
        }

        private IHashObjectList ToHashObjectList(DataTable table)
        {
            HashObjectList list = new HashObjectList();
            foreach (DataRow row in table.Rows)
            {
                list.Add(RowToHashObject(row));
            }
            return list;
        }

        private IHashObject RowToHashObject(DataRow row)
        {
            return RowToHashObject(row, fieldNameToLower);
        }

        private static IHashObject RowToHashObject(DataRow row, bool lower)
        {
            HashObject obj = new HashObject();
            foreach (DataColumn column in row.Table.Columns)
            {
                object value = row[column];
                obj[lower ? column.ColumnName.ToLowerInvariant() : column.ColumnName] = value is DBNull ? null : value;
            }
            return obj;
        }

        private static object NullIfDBNull(object value)
        {
            return value is DBNull ? null : value;
        }

        #endregion

        #region Running commands

        private void EnsureOpen()
        {
            if (disposed) throw new ObjectDisposedException("DbHelper");
            if (connection == null)
            {
                connection = new SqlConnection(connectionString);
            }
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        private SqlCommand NewCommand(string text, CommandType type)
        {
            EnsureOpen();
            command = new SqlCommand(text, connection, transaction);
            command.CommandType = type;
            command.CommandTimeout = commandTimeout;
            return command;
        }

        private SqlCommand PrepareSql(string sql)
        {
            commandKind = DbHelperCommandKind.Sql;
            SqlCommand cmd = NewCommand(sql, CommandType.Text);
            TakeParameters(cmd);
            return cmd;
        }

        /// <summary>
        /// Parameters come from AddParameter when no values are given; otherwise the procedure's
        /// own parameters are read from the database and filled by position (values) or by name
        /// without the '@' (queryParams; a name that the hash lacks stays null).
        /// </summary>
        private SqlCommand PrepareProcedure(string procedureName, object[] values, IHashObject queryParams)
        {
            commandKind = DbHelperCommandKind.Procedure;
            SqlCommand cmd = NewCommand(procedureName, CommandType.StoredProcedure);
            if ((values == null || values.Length == 0) && queryParams == null)
            {
                TakeParameters(cmd);
                SqlParameter ret = new SqlParameter(ReturnValueName, SqlDbType.Int);
                ret.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(ret);
                return cmd;
            }
            parameters.Clear();
            SqlCommandBuilder.DeriveParameters(cmd);
            int index = 0;
            foreach (SqlParameter p in cmd.Parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue) continue;
                object value = null;
                if (queryParams != null)
                {
                    string name = p.ParameterName.Substring(1);
                    foreach (KeyValuePair<string, object> pair in queryParams)
                    {
                        if (String.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase))
                        {
                            value = pair.Value;
                            break;
                        }
                    }
                }
                else if (index < values.Length)
                {
                    value = values[index];
                }
                index++;
                p.Value = value ?? DBNull.Value;
            }
            return cmd;
        }

        private void TakeParameters(SqlCommand cmd)
        {
            foreach (SqlParameter p in parameters)
            {
                cmd.Parameters.Add(p);
            }
            parameters.Clear();
        }

        private DataTable[] Fill(SqlCommand cmd, string text)
        {
            DataSet set = new DataSet();
            set.Locale = System.Globalization.CultureInfo.InvariantCulture;
            Run(cmd, text, delegate(SqlCommand c)
            {
                using (SqlDataAdapter adapter = new SqlDataAdapter(c))
                {
                    adapter.Fill(set);
                }
                return set.Tables.Count > 0 ? set.Tables[0].Rows.Count : 0;
            }, 0);
            if (set.Tables.Count == 0)
            {
                set.Tables.Add(new DataTable());
            }
            DataTable[] tables = new DataTable[set.Tables.Count];
            set.Tables.CopyTo(tables, 0);
            return tables;
        }

        private delegate T CommandRunner<T>(SqlCommand cmd);

        /// <summary>
        /// Runs the command and logs it: to the SQL monitor of a session that debugs SQL, and to
        /// the log module's SQL log when this helper logs SQL and the log module runs.
        /// </summary>
        private T Run<T>(SqlCommand cmd, string text, CommandRunner<T> runner, int rowCount)
        {
            Stopwatch watch = Stopwatch.StartNew();
            DateTime start = DateTime.Now;
            string error = null;
            T result = default(T);
            try
            {
                result = runner(cmd);
                CollectOutputParameters(cmd);
                if (result is int && rowCount == 0) rowCount = Convert.ToInt32(result);
                return result;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                throw;
            }
            finally
            {
                watch.Stop();
                LogCommand(cmd, text, start, watch.ElapsedMilliseconds, rowCount, error);
            }
        }

        private void LogCommand(SqlCommand cmd, string text, DateTime start, long elapsed, int rowCount, string error)
        {
            HttpContext context = HttpContext.Current;
            if (Galbenia.Web.Common.InternalUtils.IsDebuggingSql(context))
            {
                Galbenia.Web.Admin.SqlLog.Log(error == null ? text : text + " -- " + error, start, elapsed, rowCount, 0, elapsed);
            }
            if (isLoggingSql && Galbenia.Web.Common.LogQueue.LogModuleStarted && Galbenia.Web.Common.LogQueue.LogDbEnabled)
            {
                Internal.SqlLogItem item = new Internal.SqlLogItem();
                item.DateTime = start;
                item.Sql = text;
                item.ProcedureName = cmd.CommandType == CommandType.StoredProcedure ? text : null;
                item.ElapsedMilliseconds = elapsed;
                item.ExecuteElapsedMilliseconds = elapsed;
                item.RowCount = rowCount;
                item.Error = error;
                item.ConnectionString = connectionString;
                Galbenia.Web.Common.LogItem requestItem = Galbenia.Web.Common.LogQueue.GetLogItem(context);
                if (requestItem != null)
                {
                    item.RequestId = requestItem.RequestId;
                    item.Url = requestItem.Url;
                    item.UserId = requestItem.UserId;
                }
                Galbenia.Web.Common.LogQueue.Add(item);
            }
        }

        private void CollectOutputParameters(SqlCommand cmd)
        {
            HashObject outputs = new HashObject(StringComparer.OrdinalIgnoreCase);
            foreach (SqlParameter p in cmd.Parameters)
            {
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput)
                {
                    outputs[p.ParameterName] = NullIfDBNull(p.Value);
                    outputs[p.ParameterName.Substring(1)] = NullIfDBNull(p.Value);
                }
            }
            outputParameters = outputs;
        }

        #endregion

        #region Disposal

        public void Dispose()
        {
            if (disposed) return;
            try
            {
                RollbackTransaction();
            }
            finally
            {
                disposed = true;
                if (command != null) command.Dispose();
                if (ownsConnection && connection != null) connection.Dispose();
                TrackUsage(false);
            }
        }

        private void TrackUsage(bool begin)
        {
            IDbHelperThreadUsageTracker tracker = Settings.DbHelperThreadUsageTracker;
            if (tracker == null) return;
            if (begin) tracker.BeginUsage(this);
            else tracker.EndUsage(this);
        }

        #endregion
    }
}
