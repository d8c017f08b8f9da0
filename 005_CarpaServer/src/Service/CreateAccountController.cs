/*
 * Serves the account-opening (开账) page for the whole system or for one branch. Initialize puts
 * into Context a status text plus user and system values. Create runs the stored procedure
 * Gp_OkIniAll inside a transaction; when the result is non-negative it clears cached base data and
 * commits, and otherwise it rolls back. GetAccountIniInfo gives the client the same status text
 * for any stypeid. Each web method creates its own DbHelper, passes it to a CreateAccountHelper
 * and disposes it when the call returns.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using CarpaServer.AC;
using System.Data.SqlClient;


namespace CarpaServer.Service
{
    /// <summary>
    /// 开账控制器
    /// </summary>
    [NeedLogin]
    public class CreateAccountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                CreateAccountHelper helper = new CreateAccountHelper(dbHelper);
                // The status text is built for the logged-in user's own branch ID. The using block
                // disposes the connection before the remaining Context values are set.
                Context["info"]=helper.GetInfo(UserInfo.StypeID);
            }
            Context["mstypeid"] = UserInfo.PublicManStyM;
            Context["usfullname"] = UserInfo.SFullName;
            Context["ustypeid"] = UserInfo.StypeID;
            Context["SysIniDate"] = SysData.SysStartDate;
            // The caption switches on SysData.IfSType: branch-level books ask the user to pick a
            // branch to open, while single books show system information.
            Context["stypeCaption"] = SysData.IfSType ? "请选择分支机构开账" : "系统开账信息";//--分支帐套;
        }

        [WebMethod]
        public object[] Create(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //开账
                CreateAccountHelper helper = new CreateAccountHelper(dbHelper);
                // The client receives the helper's two-element array of result code and message
                // unchanged.
                return helper.Create(stypeid);
            }
        }

        /// <summary>
        /// Lets the client look up the opening status of any branch, not only the user's own.
        /// </summary>
        [NeedSyncProxy,WebMethod]
        public string GetAccountIniInfo(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                CreateAccountHelper helper = new CreateAccountHelper(dbHelper);
                return helper.GetInfo(stypeid);
            }
        }
    }

    /// <summary>
    /// 开账功能
    /// </summary>
    public class CreateAccountHelper
    {
        /// <summary>
        /// Supplied and owned by the caller; the helper never disposes it, so one helper must not
        /// outlive the caller's using block.
        /// </summary>
        private DbHelper dbHelper = null;
        public CreateAccountHelper(DbHelper obj)
        {
            dbHelper = obj;
        }

     
        /// <summary>
        /// 开账。成功时返回非负数，否则返回负数，并带有错误信息
        /// </summary>
        /// <returns>c#返回的是object数组，其中[0]是错误号，[1]是错误信息</returns>
        public object[] Create(string stypeid)
        {
            try
            {
               

                // Receives the procedure's output parameters after execution. Only @returnValue is
                // read from it.
                IHashObject hash = new HashObject();
                string retrunValue = string.Empty;

                dbHelper.BeginTransaction();
                dbHelper.AddParameter("@stypeid", stypeid);
                // The output parameter starts from an empty string and carries the procedure's
                // message back into hash.
                dbHelper.AddOutputParameter("@returnValue", retrunValue);
                // 7200 seconds gives the procedure up to two hours before the command times out.
                dbHelper.CommandTimeout = 7200;//数据量不大时候可以调低点。
                // rerr is the procedure's return value; zero or above counts as success.
                int rerr = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_OkIniAll", out hash);
                if (rerr >= 0)//成功即回收缓存，否则会出现跨月错的问题
                {

                    // Each ClearBaseInfoCache call drops one cached base-info list so the next
                    // reader reloads it from the database after opening.
                    XWProfileCache.Current.ClearBaseInfoCache("ptype");
                    XWProfileCache.Current.ClearBaseInfoCache("btype");
                    XWProfileCache.Current.ClearBaseInfoCache("jtype");
                    XWProfileCache.Current.ClearBaseInfoCache("gtype");
                    XWProfileCache.Current.ClearBaseInfoCache("etype");
                    XWProfileCache.Current.ClearBaseInfoCache("ktype");
                    XWProfileCache.Current.ClearBaseInfoCache("ktype1");
                    XWProfileCache.Current.ClearBaseInfoCache("ktype2");
                    XWProfileCache.Current.ClearBaseInfoCache("dtype");
                    XWProfileCache.Current.ClearBaseInfoCache("areatype");
                    XWProfileCache.Current.ClearBaseInfoCache("atypeall");
                    XWProfileCache.Current.ClearBaseInfoCache("atype");
                    XWProfileCache.Current.ClearBaseInfoCache("yh");
                    XWProfileCache.Current.ClearBaseInfoCache("sr");
                    XWProfileCache.Current.ClearBaseInfoCache("fy");
                    XWProfileCache.Current.ClearBaseInfoCache("dtfy");
                    XWProfileCache.Current.ClearBaseInfoCache("gdzc");
                    XWProfileCache.Current.ClearBaseInfoCache("stype");
                    XWProfileCache.Current.ClearBaseInfoCache("wctype");
                    XWProfileCache.Current.ClearBaseInfoCache("witype");
                    XWProfileCache.Current.ClearBaseInfoCache("wcitype");
                    // System settings, user configuration and SysData1 caches are invalidated as
                    // well, so values such as the start period are reread.
                    SysData.InvalidateCache();
                    UserConfig.InvalidateCache();
                    SysData1.InvalidateCache();

                    // The commit happens only after every cache has been cleared. An exception in
                    // any clear reaches the catch block and rolls the whole opening back.
                    dbHelper.CommitTransaction();
                }
                else
                {
                    // On a negative code none of the procedure's changes are kept, and the caches
                    // stay as they were.
                    dbHelper.RollbackTransaction();
                }
                // Returns [code, message]; for example a failing procedure returning -1 with a
                // message yields [-1, that message].
                return new object[] { rerr, hash["@returnValue"] };
            }
            catch (Exception)
            {
                // Any exception, including a timeout, rolls back and returns -10 with an empty
                // message, so the exception text does not reach the client.
                dbHelper.RollbackTransaction();
                return new object[] { -10, "" };
            }
        }

        public string GetInfo(string stypeid)
        {
            //查询开账状态
            dbHelper.AddParameter("@STypeID", stypeid);
            // Reads this branch's value for the config item 'stypeinicanmodify'. ISNULL makes a
            // NULL STypeID match an empty stypeid, which covers system-level rows.
            IHashObject hashIsInit = dbHelper.SelectFirstRow("SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND ISNULL(U.STypeID,'') = @STypeID");
            //查询系统或分支机构开账日期
            string strIsInit;
            // A missing row is treated the same as a not-yet-opened state further down.
            if (hashIsInit == null)
                strIsInit = string.Empty;
            else
                strIsInit = hashIsInit["value"].ToString();

            // Gets the start date of the period in SysData.fmonth; SQL Server style 120 truncated
            // to 10 characters gives a yyyy-mm-dd date.
            hashIsInit = dbHelper.SelectFirstRow("SELECT Convert(varchar(10),StartDate,120) as StartDate FROM MonthProc WHERE Period = " + SysData.fmonth);
            string strIniDate;
            if (hashIsInit == null)
                strIniDate = string.Empty;
            else
                strIniDate = hashIsInit["startdate"].ToString();

            //返给客户端的开账信息提示
            string strInfo = string.Empty;
            // The subject word is "branch" when books are split by branch and "system" otherwise.
            string tempStr = SysData.IfSType ? "该分支机构" : "系统";
            // Only the value "1" means opened. For example "1" with a start date gives
            // "系统已经开账，开账时间为：" plus that date, while any other value or no row gives the
            // initial-setup (期初建账) text.
            if (strIsInit != string.Empty)
            {
                if (strIsInit == "1")
                    strInfo = tempStr + "已经开账，开账时间为：" + strIniDate;
                else
                    strInfo = tempStr + "处于期初建账状态";
            }
            else
            {
                strInfo = tempStr + "处于期初建账状态";
            }
            return strInfo;
        }
    }
}
