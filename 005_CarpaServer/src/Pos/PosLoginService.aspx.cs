/*
 * Handles POS terminal login and setup calls, each marked [WebMethod], through one page-service
 * class. Most methods take a database name and build a connection string by putting that name in
 * the catalog of the master connection string. They then run parameterized SQL against loginuser,
 * employee, BranchInfo and PosInfo, or a stored procedure, and turn the result into a message, a
 * row or a table. The login state is shared through loginuser: PosLogin sets isPosLogin=1 and
 * stamps lastlogintime, ExitLogin clears the flag, and ModifyPassWord calls CheckPassWord before
 * it writes. The plain classes at the end carry login results and POS receipt header, line and
 * payment data, with preset defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Text;
using System.Linq;
using System.Web;

namespace CarpaServer.Pos
{
    [NoNeedLogin]
    public class PosLoginService : PageService
    {
        /// <summary>
        /// 获取加载数据库连接
        /// </summary>
        /// <param name="database">数据库</param>
        /// <returns></returns>
        public static string GetConnectionString(string database)
        {
            // A null or empty database name gives "", which the callers that check the result
            // report as a failure message or a null return.
            if (database == null || database == "")
                return "";
            // The master string is trimmed, so a string of only whitespace also gives "".
            string oldConnString = AppUtils.LoadMasterConnectionString().Trim();
            if (oldConnString.Length <= 0)
                return "";

            // The master string must contain "Initial Catalog=" with a ';' after its value; if no
            // ';' follows, endIndex is -1 and Substring throws.
            string key = "Initial Catalog=";
            int startIndex = oldConnString.IndexOf(key) + key.Length;
            int endIndex = oldConnString.IndexOf(";", startIndex);
            // The builder formats the catalog value, quoting it if needed, so a name with ';'
            // cannot split the string; e.g. database "shop1" gives "Initial Catalog=shop1", and
            // cutting the 16-character key leaves "shop1".
            string catalog = new SqlConnectionStringBuilder { InitialCatalog = database }.ConnectionString.Substring(key.Length);
            // Worked example: "Data Source=s;Initial Catalog=master;User ID=u" with "shop1" keeps
            // everything up to "Catalog=", swaps "master" for "shop1", and keeps ";User ID=u"
            // onward.
            string newConnString = string.Format("{0}{1}{2}", oldConnString.Substring(0, startIndex), catalog, oldConnString.Substring(endIndex, oldConnString.Length - endIndex));

            return newConnString;
        }
        /// <summary>
        /// Pos服务器登录
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="PassWord"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        [WebMethod]
        public LoginMsg PosLogin(string UserCode, string PassWord, string database)
        {
            // On failure only Msg is filled; FullName, Eid, Lim and Etypeid are set only on a
            // successful login.
            LoginMsg l = new LoginMsg();
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
            {
                l.Msg = "登录失败！";
                return l;
            }
            DbHelper db = new DbHelper(connstring);
            try
            {
                db.AddParameter("@UserCode", UserCode);
                string sql = @"select e.eid,e.typeid,e.usercode,e.fullname,l.lim,l.password,l.isPosLogin,l.lastlogintime from loginuser l inner join employee e on l.etypeid=e.typeid where e.usercode=@UserCode";
                // A null row means no employee matches the user code.
                IHashObject obj = db.SelectFirstRow(sql);
                if (obj == null)
                {
                    // The order of checks sets which message wins: an unknown user first, then a
                    // wrong password, then a user who is already logged in.
                    l.Msg = "请输入正确的用户名！";//用户名不存在
                }
                else if (PassWord != (obj["password"] == null ? "" : obj["password"].ToString()))
                {
                    // The stored password is compared as a string, and a null column counts as "".
                    l.Msg = "密码错误，请重新输入密码！";
                }
                else if ((Convert.ToInt32(obj["isPosLogin"]) == 1 && obj["lastlogintime"] != DBNull.Value && Convert.ToDateTime(obj["lastlogintime"]).AddSeconds(15) >= DateTime.Now))
                    l.Msg = "用户已经登录！";
                else
                {
                    // Reached only when isPosLogin is not 1, lastlogintime is NULL, or more than
                    // 15 seconds have passed; e.g. last login 10:00:00 is refused up to 10:00:15
                    // and allowed at 10:00:16.
                    db.AddParameter("@lastLogintime", DateTime.Now);
                    db.AddParameter("@etypeid", obj["typeid"].ToString());
                    // Keyed by the typeid read above, so only this employee's loginuser row gets
                    // the flag and the new time that later logins test against.
                    sql = @"update loginuser set isPosLogin=1,lastlogintime=@lastlogintime where etypeid = @etypeid";
                    db.ExecuteNonQuerySQL(sql);

                    l.Msg = "登录成功！";
                    l.FullName = obj["fullname"].ToString();
                    l.Eid = obj["eid"].ToString();
                    l.Lim = obj["lim"].ToString();
                    l.Etypeid = obj["typeid"].ToString();
                }
                return l;
            }
            catch (Exception)
            {
                // Any exception, including a failed connection or update, ends as the same generic
                // failure message.
                l.Msg = "登录失败！";
                return l;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// Checks the user code and password like PosLogin but skips the already-logged-in check
        /// and writes nothing, so it only returns lim; exceptions are not caught here.
        /// </summary>
        [WebMethod]
        public LoginMsg GetLimit(string UserCode, string PassWord, string database)
        {
            LoginMsg l = new LoginMsg();
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
            {
                // An empty connection string here returns a message about failing to reach the
                // server rather than a login failure.
                l.Msg = "连接服务器失败！";
                return l;
            }
            using (DbHelper db = new DbHelper(connstring))
            {
                db.AddParameter("@UserCode", UserCode);
                string sql = @"select l.lim,l.password from loginuser l inner join employee e on l.etypeid=e.typeid where e.usercode=@UserCode";
                IHashObject obj = db.SelectFirstRow(sql);
                if (obj == null)
                {
                    l.Msg = "请输入正确的用户名！";
                }
                else if (PassWord != (obj["password"] == null ? "" : obj["password"].ToString()))
                {
                    l.Msg = "密码错误，请重新输入密码！";
                }
                else
                {
                    l.Msg = "验证成功！";
                    l.Lim = obj["lim"].ToString();
                }
            }
            return l;
        }
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="database"></param>
        /// <returns></returns>
        [WebMethod]
        public bool ExitLogin(string UserCode, string database)
        {
            string connstring = PosLoginService.GetConnectionString(database);
            using (DbHelper db = new DbHelper(connstring))
            {
                db.AddParameter("@UserCode", UserCode);
                // The employee's typeid is found by user code, and the flag is cleared so a later
                // PosLogin is not held back by the 15-second check.
                string sql = @"update loginuser set isPosLogin=0 where etypeid=(select typeid from employee where usercode=@UserCode)";
                int result = db.ExecuteNonQuerySQL(sql);
                // The affected row count is 0 when no loginuser row matches, which gives false.
                return (result == 0 ? false : true);
            }
        }

        /// <summary>
        /// 检查密码是否正确
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="database"></param>
        /// <param name="LocalPassWord"></param>
        /// <returns></returns>
        [WebMethod]
        public bool CheckPassWord(string UserCode, string database, string LocalPassWord)
        {
            string connstring = PosLoginService.GetConnectionString(database);
            using (DbHelper db = new DbHelper(connstring))
            {
                db.AddParameter("@UserCode", UserCode);
                string sql = @"select password from loginuser where etypeid=(select typeid from employee where usercode=@UserCode)";
                // The scalar result is the stored password of the matching user.
                object result = db.ExecuteScalerSQL(sql);
                // A null result is treated as an empty password before the comparison.
                string pass = (result == null ? "" : result.ToString());
                return (LocalPassWord == pass ? true : false);
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="database"></param>
        /// <param name="OldPassWord"></param>
        /// <param name="NewPassWord"></param>
        /// <returns></returns>
        [WebMethod]
        public string ModifyPassWord(string UserCode, string database, string OldPassWord, string NewPassWord)
        {
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
                return "登录失败！";
            // CheckPassWord opens its own connection, so the old password is checked before this
            // method's helper is created.
            if (!CheckPassWord(UserCode, database, OldPassWord))
                return "密码错误，请重新输入密码！";
            DbHelper db = new DbHelper(connstring);
            try
            {
                db.AddParameter("@UserCode", UserCode);
                db.AddParameter("@NewPassWord", NewPassWord);
                string sql = @"update loginuser set password=@NewPassWord where etypeid=(select typeid from employee where usercode=@UserCode)";
                db.ExecuteNonQuerySQL(sql);
                // An empty string means success, and any non-empty return is a message to show.
                return "";
            }
            catch (Exception)
            {
                return "服务器密码修改失败！";
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// 获取脱机POS机列表
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public System.Data.DataTable GetPosCode(string macAddr, string branchcode, string database)
        {
            // Returns null both for a missing connection string and for a query error.
            string connstring = PosLoginService.GetConnectionString(database);

            if (connstring == "")
                return null;
            DbHelper db = new DbHelper(connstring);
            try
            {
                db.AddParameter("@BranchCode", branchcode);
                db.AddParameter("@macAddr", macAddr);
                // A terminal is listed if it belongs to the branch and is either not bound
                // (IsBinding=0) or already bound to this MAC address.
                string str = "SELECT p.posid,p.usercode FROM dbo.BranchInfo b INNER JOIN dbo.PosInfo p ON p.branchid=b.Branchid WHERE b.UserCode=@BranchCode AND (IsBinding=0 OR MacAddress=@macAddr)";
                DataTable table = db.ExecuteSQL(str);
                return table;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        /// POS端绑定MAC地址
        /// </summary>
        /// <param name="posid">POS机编号</param>
        /// <param name="macAddr">MAC地址</param>
        /// <returns></returns>
        [WebMethod]
        public string DandingMac(string macAddr, int posid, string database)
        {
            // Returns the message text from the procedure, or a fixed failure message.
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
                return "连接服务器失败！";

            DbHelper helper = new DbHelper(connstring);
            try
            {
                IHashObject obj = new HashObject();
                try
                {
                    helper.AddParameter("@posid", posid);
                    helper.AddParameter("@macAddr", macAddr);
                    // @msg is an output parameter that the stored procedure fills; its value is
                    // read back from the returned hash under the same name.
                    helper.AddOutputParameter("@msg", "");
                    // The procedure Gp_PosBandingMac performs the binding, so its own rules decide
                    // success and the wording of the message.
                    obj = helper.ExecuteOutputParameterProcedure("Gp_PosBandingMac");
                    return obj["@msg"].ToString();
                }
                catch (Exception)
                {
                    // Any exception while the procedure runs comes back as a connection failure;
                    // the outer try only disposes the helper.
                    return "连接服务器失败！";
                }
            }
            finally
            {
                if (helper != null)
                    helper.Dispose();
            }
        }

        /// <summary>
        /// 获取系统时间
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string GetSystemTime()
        {
            // Formatted with the server's current culture, so the text pattern follows the server
            // settings.
            return DateTime.Now.ToString();
        }

        /// <summary>
        /// 获取证通帐号列表
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetZTInfo()
        {
            // Takes no database name and passes the account list straight through from
            // LoginHelper.
            return LoginHelper.GetAccountList();
        }

        /// <summary>
        /// 获取机构编码
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public DataTable GetBranchCode(string database)
        {
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
                return null;
            DbHelper db = new DbHelper(connstring);
            try
            {
                // Returns every branch, with no filter.
                string str = "SELECT branchid,usercode FROM BranchInfo";
                System.Data.DataTable table = db.ExecuteSQL(str);
                return table;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        [WebMethod]
        public IHashObject GetPosCofigInfo(string database, string PosID)
        {
            string connstring = PosLoginService.GetConnectionString(database);
            if (connstring == "")
                return null;
            DbHelper db = new DbHelper(connstring);
            try
            {
                // PosID is bound as a parameter; the builder only joins fixed SQL text with the
                // placeholder.
                db.AddParameter("@PosID", PosID);
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT PosID As ID,p.UserCode,p.FullName,b.UserCode AS BranchCode,b.FullName AS BranchName");
                sb.Append(" FROM dbo.PosInfo p INNER JOIN dbo.BranchInfo b ON p.BranchID=b.Branchid WHERE PosID=");
                sb.Append("@PosID");
                // The row gives PosID as ID together with the terminal's code and name and its
                // branch code and name.
                return db.SelectSingleRow(sb.ToString());
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }
        }

        /// <summary>
        ///获取服务器连接状态返回值正常为200
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public int PosReqeustState()
        {
            // A fixed 200 tells the client that the service answered.
            return 200;
        }

        /// <summary>
		/// 通讯验证
		/// </summary>
		/// <param name="macAddress"></param>
		/// <returns></returns>
		[WebMethod]
        public IHashObject ClientReqeust(string macAddress, bool isBinder)
        {
            // Returns the server version constant, a fixed guid string and re=200.
            HashObject rhash = new HashObject();
            rhash["version"] = SystemDefine.FULL_VERSION;
            rhash["guid"] = "012af844-4785-42f5-9dce-96ca11e15f04";
            rhash["re"] = 200;
            return rhash;
        }
    }

    /// <summary>
    /// 登录返回信息
    /// </summary>
    public class LoginMsg
    {
        /// <summary>
        /// Copied from employee.fullname on a successful login.
        /// </summary>
        public string FullName;//用户姓名
        /// <summary>
        /// Copied from loginuser.lim by PosLogin and GetLimit.
        /// </summary>
        public string Lim;
        public string Eid;
        public string Msg;
        /// <summary>
        /// Set from employee.typeid, the value that loginuser.etypeid joins on.
        /// </summary>
        public string Etypeid;//员工编号
    }

    /// <summary>
    /// POS小票抬头信息
    /// </summary>
    [Serializable]
    public class BillIndex
    {
        public int PosBillNumberID = 0;
        public int BackBillnumberID = 0;
        public DateTime BillDate = DateTime.MinValue;
        public string BillCode = string.Empty;
        public int SID = 0;
        public int BID = 0;
        public int KID = 0;
        public int EID = 0;
        public int POSID = 0;
        /// <summary>
        /// Card IDs default to -1, unlike the other ID fields here, which default to 0.
        /// </summary>
        public int VipCardID = -1;
        public int ScoreCardID = -1;
        public decimal TotalMoney = 0M;
        public decimal TotalQty = 0M;
        /// <summary>
        /// Starts at 1, not 0, as does Discount in BillDetail.
        /// </summary>
        public decimal DisCount = 1M;
        public decimal PreferenceMoney = 0M;
        public decimal TotalInMoney = 0M;
        public decimal CashMoney = 0M;
        public decimal ChangeMoney = 0M;
        /// <summary>
        /// A new header starts with Draft=1 and IsUpLoad=0.
        /// </summary>
        public int Draft = 1;
        public int IsUpLoad = 0;
        /// <summary>
        /// Both lists are created with the object, so a new header never has null detail or account
        /// lists.
        /// </summary>
        public List<BillDetail> details = new List<BillDetail>();
        public List<BillAccout> accounts = new List<BillAccout>();
    }

    /// <summary>
    /// POS小票详情
    /// </summary>
    [Serializable]
    public class BillDetail
    {
        public int PID = 0;
        public string FullName = string.Empty;
        public decimal Qty = 0M;
        public decimal OldPrice = 0M;
        public decimal RetailPrice = 0M;
        public decimal Tax = 0M;
        public decimal Discount = 1M;
        public decimal Price = 0M;
        public decimal Total = 0M;
        public int UnitID = 0;
        public string UnitName = string.Empty;
        /// <summary>
        /// UnitRate defaults to 1, as does Discount.
        /// </summary>
        public decimal UnitRate = 1M;
    }

    /// <summary>
    /// POS小票支付明细
    /// </summary>
    [Serializable]
    public class BillAccout
    {
        public int ATypeID = 0;
        public string FullName = string.Empty;
        public string Paystyle = string.Empty;
        public decimal ATotal = 0M;
        /// <summary>
        /// Defaults to -1, the same starting value as the card IDs in BillIndex.
        /// </summary>
        public int VipCardID = -1;
        public decimal Rate = 0M;
    }
}
