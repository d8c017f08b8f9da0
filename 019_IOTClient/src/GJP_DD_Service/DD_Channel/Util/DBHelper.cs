using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GJP_DD_Service.DD_Channel.Util
{
    /// <summary>
    /// SQL Server 访问：连接在第一次执行时打开，AddParameter 加入的参数用于下一次执行
    /// </summary>
    class DBHelper : IDisposable
    {
        private SqlConnection conn;
        private List<SqlParameter> parameters = new List<SqlParameter>();

        public DBHelper(string connectString)
        {
            conn = new SqlConnection(connectString);
        }

        public void AddParameter(string name, object value)
        {
            parameters.Add(new SqlParameter(name, value ?? DBNull.Value));
        }

        public DataTable ExecuteSQL(string sql)
        {
            return Execute(sql, CommandType.Text);
        }

        public DataRow ExecuteFirstRowSQL(string sql)
        {
            DataTable dt = Execute(sql, CommandType.Text);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public DataTable ExecuteProcedure(string procName)
        {
            return Execute(procName, CommandType.StoredProcedure);
        }

        private DataTable Execute(string text, CommandType type)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            using (SqlCommand cmd = new SqlCommand(text, conn))
            {
                cmd.CommandType = type;
                cmd.Parameters.AddRange(parameters.ToArray());
                parameters.Clear();
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        public void Dispose()
        {
            conn.Dispose();
        }
    }
}
