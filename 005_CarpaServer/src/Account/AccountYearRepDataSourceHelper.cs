/*
 * Runs the FZAccountYear stored procedure for a year report through a supplied DbHelper and
 * returns its result table. The helper is only stored here and never disposed, so the caller keeps
 * ownership of it.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vip;
using Galbenia.XiWa;
using System.Data;
using CarpaServer.vch;

namespace CarpaServer.Account
{
    public class AccountYearRepDataSourceHelper
    {
        DbHelper dbHelper;
        public AccountYearRepDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Arguments go in by position: two empty strings, the sPubUnit text, zero, sDateTmp
            // unchanged, the current user id and the Branchid text. The ToString calls mean a null
            // sPubUnit or Branchid throws.
            DataTable dt = dbHelper.ExecuteProcedure("FZAccountYear", "", "",
                                                                  queryParams["sPubUnit"].ToString(),
                                                                  0,
                                                                  queryParams["sDateTmp"],
                                                                  AppUtils.UserInfo.UserID,
                                                                  queryParams["Branchid"].ToString());
            return dt;
        }
    }

}
