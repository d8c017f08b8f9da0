/*
 * Serves a logged-in page that assigns accounts to categories. Initialisation preloads the
 * category list. The web methods list categories, list accounts for a chosen category and switch
 * one account's assignment on or off. Every call opens its own DbHelper in a using block. Both
 * lists come from stored procedures filtered by the current user's ID.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountDistributionService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["stypelist"] = GetSType();
            // Starts empty; account rows come only from GetAtype calls.
            this.Context["accountlist"] = null;
        }
        #region Web Service

        /// <summary>
        /// 得到类别
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList GetSType()
        {

            IHashObject values = new HashObject();
            values["chvOperatorId"] = UserInfo.UserID;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ProcedureSelect("Web_StypeSummary", values);
            }
        }

        /// <summary>
        /// 得到账户
        /// </summary>
        /// <param name="showDistributed">是否显示所有</param>
        /// <returns>账户集合</returns>
        [WebMethod]
        public IHashObjectList GetAtype(bool showDistributed, string stypeid)
        {
            IHashObject values = new HashObject(); 
            values["chvOperatorId"] = UserInfo.UserID;
            // The procedure gets the flag as 1 or 0 rather than as a bool.
            values["showdistributed"] = showDistributed ? 1 : 0;
            values["stypeid"] = stypeid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ProcedureSelect("Web_AccountSummary", values); 
            }
        }

        /// <summary>
        /// 分配科目
        /// </summary>
        /// <param name="isDist">true 是分配 false 是不分配</param>
        /// <returns></returns>
        [WebMethod]
        public bool DistributeAtype(bool isDist, string stypeid, string atypeid)
        {
            IHashObject values = new HashObject();
            values["isdist"] = isDist ? 1 : 0;
            values["stypeid"] = stypeid;
            values["atypeid"] = atypeid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Success means the procedure returned 0; any other value gives false, but the
                // steps below still run.
                bool returnValue = dbHelper.ExecuteReturnValueProcedure("GP_DistributeAccount", values) == 0;
                // Every account row gets the same counter, one above the current maximum: a
                // maximum of 7 puts 8 in all rows, and an empty or all-null column gives 0 through
                // ISNULL, so 1.
                int Maxnumber = dbHelper.ExecuteIntSQL("SELECT DISTINCT ISNULL(MAX(XiWaMaxNumber),0) FROM Ac_Account")+1;
                dbHelper.ExecuteNonQuerySQL("UPDATE Ac_Account SET XiWaMaxNumber=" + Maxnumber);
                // Clears the cached "account" base info after every call, whatever the procedure
                // returned.
                XWProfileCache.Current.ClearBaseInfoCache("account");
                return returnValue;
            }
        }
        #endregion
    }
}
