/*
 * Wraps one stored-procedure call that loads a voucher's per-item check detail rows. The caller
 * supplies the DbHelper, so the connection and its lifetime stay with the caller.
 */
using System.Data;
using Galbenia.Web.Script;
using System.Data.SqlClient;


namespace CarpaServer.vch
{
    /// <summary>
    /// 收发复核数据帮助类。
    /// </summary>
    public class PTypeCheckInAndOutDataHelper
    {
        private DbHelper dbHelper;

        public PTypeCheckInAndOutDataHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 查询单据商品的复核明细
        /// </summary>
        /// <param name="queryParams">查询参数，键值有：VchCode, IsOrder</param>
        /// <returns></returns>
        public DataTable DoQueryLeft(IHashObject queryParams)
        {
            // Parameters are added to the shared helper just before the call. queryParams must
            // carry the VchCode and IsOrder keys.
            dbHelper.AddParameter("@VchCode", queryParams["VchCode"]);
            dbHelper.AddParameter("@IsOrder", queryParams["IsOrder"]);
            return dbHelper.ExecuteProcedure("FN_GetNdxDetailForCheckInAndOut");
        }
    }
}
