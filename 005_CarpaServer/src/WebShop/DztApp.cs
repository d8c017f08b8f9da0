/*
 * Reads a fixed set of named settings from the sysdata table into an in-memory hash and exposes
 * them as typed properties. Getters read only that cached hash and fall back to a default when a
 * key is absent. Each setter writes one row through UpdateApp, which reloads the whole cache after
 * a successful update, and the setter throws when no row changed. A TypeInitializationException
 * during loading is logged with connection diagnostics and may lead to rebuilding the user
 * connection string; the cache is then left as it was.
 */
using System;
using System.Linq;
using System.Web.Security;
using System.Web.SessionState;
using System.Data;
using Galbenia.Web.Script;
using System.Data.Common;
using CarpaServer;
using Galbenia.Logging;


namespace CarpaServer.WebShop
{
    public class DztApp
    {
        /// <summary>
        /// Backing store for DataConfig; it stays null until a load returns a non-null table.
        /// </summary>
        private IHashObject hz; 

        public IHashObject DataConfig
        {
            get { return hz; }
            protected set { hz = value; }
        }

        public DztApp() {
            // The settings are loaded once here, so getters reflect the database only as of
            // construction or the last successful setter.
            InitData();
        }

        private void InitData()
        {
            try
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    DataTable dt = db.ExecuteSQL("select SubName,SubValue from sysdata where subname in('DZTRegisterUrl','DZTPaymentUrl','DZTLoginUrl','DZTGatewayUrl','appkey','appsecret','loginfactor','BoolUpdata','DZTUpdataTime','BoolDZT','DZTLastTime','DZTSetPasswordUrl','DZTIsDownFreight','DZTIsUpdateQty','DZTIsUpdateQtyZero','DZTIsOrderKtype','DZTIsUpdateCode')");
                    if (dt != null)
                    {
                        // A fresh hash replaces the old one on every load, so a key whose row is
                        // gone or now empty disappears rather than keeping its earlier value.
                        DataConfig = new HashObject();
                        foreach (DataRow r in dt.Rows)
                        {
                            // Rows with an empty SubValue are not stored, so the matching getter
                            // returns its default instead of trying to convert an empty string.
                            if (!string.IsNullOrEmpty(r["SubValue"].ToString()))
                                DataConfig.Add(r["SubName"].ToString(), r["SubValue"].ToString());
                        }
                    }
                }
            }
            catch (TypeInitializationException ex)
            {
                string message = "TypeInitializationException : Message:" + ex.Message + "\\n";
                message += "Source:" + ex.Source + "\\n";
                message += "StackTrace:" + ex.StackTrace + "\\n";
                message += "TargetSite:" + ex.TargetSite + "\\n";
                message += "TypeName:" + ex.TypeName + "\\n";
                // The connection strings are reported only as empty or set, so their contents
                // never reach the log.
                message += "UserInfo.ConnectionString:" + (string.IsNullOrEmpty(AppUtils.UserInfo.ConnectionString) ? "empty" : "set") + "\\n";
                message += "ConnectionString:" + (string.IsNullOrEmpty(AppUtils.ConnectionString) ? "empty" : "set") + "\\n";
                message += "DataBase:" + AppUtils.UserInfo.Database + "\\n";
                message += "DefaultDataBase:" + AppUtils.DefaultDatabase + "\\n";
                message += "keys/value：\\n";
                // Each entry is read inside its own try, so one entry whose ToString throws does
                // not stop the rest from being logged.
                foreach (string key in ex.Data.Keys)
                {
                    try
                    {
                        message += key + " = " + (ex.Data[key] == null ? "" : ex.Data[key].ToString());
                    }
                    catch { message += key + " = "; }
                }
                Log.Error(message);

                // This runs only when the user has a database name but no connection string of
                // their own. The user string is then built by replacing the default database name
                // inside the application connection string with the user's database name.
                if (string.IsNullOrEmpty(AppUtils.UserInfo.ConnectionString) && !string.IsNullOrEmpty(AppUtils.UserInfo.Database))
                {
                    string str = AppUtils.ConnectionString.Replace(AppUtils.DefaultDatabase, AppUtils.UserInfo.Database);
                    if (!string.IsNullOrEmpty(str))
                    {
                        AppUtils.UserInfo.ConnectionString = str;
                    }
                }
            }
        }

        private bool UpdateApp(string key,string value)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Single quotes are doubled before formatting, so O'Brien is stored as
                    // O''Brien. The statement is an update only, so a key with no existing row
                    // affects zero rows and returns false.
                    if (db.ExecuteNonQuerySQL(string.Format("update sysdata set SubValue='{0}' where SubName='{1}'", (value ?? "").Replace("'", "''"), (key ?? "").Replace("'", "''"))) > 0)
                    {
                        // The reload makes the next getter see the value just written. Because it
                        // sits inside the try, an exception during the reload also returns false
                        // even though the row was already updated.
                        InitData();
                        return true;
                    }
                    else
                        return false;
                }
                catch { return false; }
            }
        }

        public string Appkey
        {
            get 
            {
                return DataConfig.GetValue<string>("appkey", "");
            }
            set
            {
                // Any false result from UpdateApp, including a missing row or a database error,
                // becomes an exception for the caller.
                if (!UpdateApp("appkey", value))
                    throw new Exception("修改失败");
            }
        }

        public string AppSecret
        {
            get {
                return DataConfig.GetValue<string>("appsecret", "");
            }
            set
            {
                if (!UpdateApp("appsecret", value))
                    throw new Exception("修改失败");
            }
        }

        /// <summary>
        /// Read-only alias that returns the same value as BoolDZT.
        /// </summary>
        public bool IsEnable
        {
            get
            {
                return BoolDZT;
            }
        }

        public bool BoolDZT
        {
            get
            {
                return DataConfig.GetValue<bool>("BoolDZT", false);
            }
            set
            {
                // Flags are stored as "1" or "0"; every other flag setter below writes the same
                // pair.
                if (!UpdateApp("BoolDZT", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        public int Loginfactor
        {
            // When the key is absent or was stored empty, the getter returns 1.
            get
            { return DataConfig.GetValue<int>("loginfactor", 1); }
            set
            {
                if (!UpdateApp("loginfactor", value.ToString()))
                    throw new Exception("修改失败");
            }
        }
        public bool BoolUpdata
        {
            get
            {
                return DataConfig.GetValue<bool>("BoolUpdata",false);
            }
            set {
                if (!UpdateApp("BoolUpdata", value == true? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        public int DZTUpdataTime
        {
            // Returns 0 when no value is stored.
            get { return DataConfig.GetValue<int>("DZTUpdataTime", 0); }
            set
            {
                if (!UpdateApp("DZTUpdataTime", value.ToString()))
                    throw new Exception("修改失败");
            }
        }

        public DateTime? DZTLastTime
        {
            get { return DataConfig.GetValue<DateTime?>("DZTLastTime", null); }
            set
            {
                // Null is written as an empty string, which the next load skips, so the getter
                // then returns null again. Other values keep milliseconds in a fixed
                // year-month-day, 24-hour layout.
                if (!UpdateApp("DZTLastTime", value == null ? "" : value.Value.ToString("yyyy-MM-dd HH:mm:ss.fff")))
                    throw new Exception("修改失败");
            }
        }
        /// <summary>
        /// 电子税单下载
        /// </summary>
        public bool IsDownFreight
        {
            get
            {
                return DataConfig.GetValue<bool>("DZTIsDownFreight", false);
            }
            set
            {
                if (!UpdateApp("DZTIsDownFreight", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        /// <summary>
        /// 库存上传
        /// </summary>
        public bool IsUpdateQty
        {
            get { return DataConfig.GetValue<bool>("DZTIsUpdateQty", false); }
            set
            {
                if (!UpdateApp("DZTIsUpdateQty", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        /// <summary>
        /// 库存上传
        /// </summary>
        public bool IsUpdateQtyZero
        {
            // This flag uses its own key, separate from DZTIsUpdateQty, so the two can be set
            // independently.
            get { return DataConfig.GetValue<bool>("DZTIsUpdateQtyZero", false); }
            set
            {
                if (!UpdateApp("DZTIsUpdateQtyZero", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        /// <summary>
        /// 仓库出库及订单取消操作时是否回退至上架仓
        /// </summary>
        public bool IsOrderKtype
        {
            get { return DataConfig.GetValue<bool>("DZTIsOrderKtype", false); }
            set
            {
                if (!UpdateApp("DZTIsOrderKtype", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }

        /// <summary>
        /// 更新对方商品编号
        /// </summary>
        public bool IsUpdateCode
        {
            get
            {
                return DataConfig.GetValue<bool>("DZTIsUpdateCode", false);
            }
            set
            {
                // As with the other flags, a false result from UpdateApp becomes an exception, and
                // a successful write reloads every setting.
                if (!UpdateApp("DZTIsUpdateCode", value == true ? "1" : "0"))
                    throw new Exception("修改失败");
            }
        }
    }
}
