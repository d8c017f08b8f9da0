/*
 * Wraps one SQL Server connection: callers set host, database, user and password, call OpenDB to
 * fill the connection string template and open the connection, run text commands through Exec or
 * Query, then call CloseDB. Exec and Query share the connection field, so OpenDB must run first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace draverix
{
	internal class SqlHelper
	{
        private string _dbname = "master";
        public string DbName {
            get {
                return _dbname;
            }
            set {
                _dbname = value;
            }
        }
        
        private string _dbhost = "localhost";
        public string DbHost {
            get {
                return _dbhost;
            }
            set {
                _dbhost = value;
            }
        }

        private string _dbuser = "";
        public string DbUser {
            get {
                return _dbuser;
            }
            set {
                _dbuser = value;
            }
        }

        private string _dbpassword = "";
        public string DbPassword {
            get {
                return _dbpassword;
            }
            set {
                _dbpassword = value;
            }
        }
        
		private SqlConnection _conn = null;        
        /// <summary>
        /// The placeholders are replaced into this field itself, so only the first OpenDB call
        /// substitutes values; property changes made later leave the string unchanged.
        /// </summary>
        private string connstr = "Data Source=${dbhost};Database=${dbname}; User ID=${dbuser}; Password=${dbpassword}";

		public SqlHelper()
		{
		}
        
		public void OpenDB()  {        
            // build sql connection string
            connstr = connstr.Replace("${dbhost}", _dbhost);
            connstr = connstr.Replace("${dbname}", _dbname);
            connstr = connstr.Replace("${dbuser}", _dbuser);
            connstr = connstr.Replace("${dbpassword}", _dbpassword);
            // An already open connection is kept, so a repeated OpenDB call opens nothing new.
            if(_conn == null) {            
                // open sql connection
                _conn = new SqlConnection(connstr);
                _conn.Open();
            }
		}
        
		/// <summary>
		/// Returns the affected row count that ExecuteNonQuery reports, or -1 for statements such
		/// as DDL.
		/// </summary>
		public int Exec(string sql) {
            
            // create command
			SqlCommand cmd = _conn.CreateCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = sql;

            // return executed object
			return cmd.ExecuteNonQuery();                         
		}
        
		/// <summary>
		/// The reader uses the shared connection and must be closed before another command runs on
		/// it, unless the connection string enables multiple active result sets.
		/// </summary>
		public SqlDataReader Query(string sql)  {
            
            // create command
			SqlCommand cmd = _conn.CreateCommand();
			cmd.CommandType = CommandType.Text;
			cmd.CommandText = sql;

            // return executed object
			return cmd.ExecuteReader();
		}
        
		public void CloseDB()  {
			if(_conn != null) {                
				_conn.Close();
				// Clearing the field lets a later OpenDB create and open a fresh connection.
				_conn = null;
			}
		}
	}
}
