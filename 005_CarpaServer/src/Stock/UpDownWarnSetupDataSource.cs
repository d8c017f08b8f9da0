/*
 * Holds the page parameters for the goods upper/lower limit warning setup query. At query time a
 * helper binds the parent, warehouse, goods and branch ids plus the current user id onto the base
 * class's DbHelper. It then runs a stored procedure and returns the table.
 */
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    using System;
    using System.Data;

    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    /// <summary>
    /// 商品上下限报警设置查询
    /// 
    /// Creation Time :2012-02-19
    /// 
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class UpDownWarnSetupDataSource : XWDbPagerDataSource
    {
        public UpDownWarnSetupDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UpDownWarnSetupDataSourceHelper helper = new UpDownWarnSetupDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    /// <summary>
    /// 商品上下限报警设置查询帮助类
    /// </summary>
    public class UpDownWarnSetupDataSourceHelper
    {
        private DbHelper dbHelper;

        public UpDownWarnSetupDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;

        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // ToString is called directly on each value, so a null parid, ktypeid, ptypeid or
            // ctypeid throws here. The page key ctypeid is sent as the BranchId parameter.
            dbHelper.AddParameter("parid", queryParams["parid"].ToString());
            dbHelper.AddParameter("szktypeid", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("ptypeid", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());

            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            return GetResultDataTable(dbHelper.ExecuteProcedure("FZGoodsWarnCon"));
        }

        /// <summary>
        /// Passes the procedure's table through unchanged, so DoQuery returns exactly what the
        /// procedure produced.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {

            return dt;
        }
    }
}
