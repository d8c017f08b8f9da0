/*
 * Web method that checks SQL Server credentials by opening and closing a connection to the master
 * catalog, built from the given address, user and password with null treated as empty. Only when
 * the open succeeds are the three values stored in Session under the kzt_ keys and true returned.
 * Any exception returns false and leaves Session untouched.
 */
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class DBAuthInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public bool DBConn(string Address, string DBUserName, string DBPWD)
        {
            SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
            connBuilder.Password = DBPWD ?? string.Empty;
            connBuilder.PersistSecurityInfo = true;
            connBuilder.UserID = DBUserName ?? string.Empty;
            connBuilder.DataSource = Address ?? string.Empty;
            connBuilder.InitialCatalog = "master";
            string connStr = connBuilder.ConnectionString;
            DbHelper db = new DbHelper(connStr);
            try
            {
                db.Connection.Open();
                db.Connection.Close();
                this.Session["kzt_DBUserID"] = DBUserName;
                this.Session["kzt_DBPWD"] = DBPWD;
                this.Session["kzt_DBAddress"] = Address;
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
