/*
 * Runs the FzGetAssetTable stored procedure for one query. The period and branch come from the
 * page parameters and the operator comes from the current user. It uses a DbHelper handed in by
 * the caller rather than creating its own.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class AssetTableDataSourceHelper
    {
        private DbHelper dbHelper;

        public AssetTableDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// DoQuery 执行资产负债表查询
        /// </summary>
        /// <param name="queryParams">查询参数</param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // The fbtPeriod and ctypeid keys must both be present, because each value is turned
            // into text before the procedure runs.
            dbHelper.AddParameter("szPeriod", queryParams["fbtPeriod"].ToString());
            dbHelper.AddParameter("branchid", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            return dbHelper.ExecuteProcedure("FzGetAssetTable");
        }
    }
}
