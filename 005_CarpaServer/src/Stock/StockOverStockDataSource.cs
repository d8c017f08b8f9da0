/*
 * Supplies a paged stock report whose rows come from the FZGoodsJYTJ stored procedure. The data
 * source keeps the page parameters. When the pager queries, it hands its DbHelper to the helper
 * class, which calls the procedure with the ktypeid, fenddate and ctypeid values and the current
 * user ID, then adds a computed amount column row by row.
 */
#region

using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

#endregion

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class StockOverStockDataSource : XWDbPagerDataSource
    {
        public StockOverStockDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            #region

            var helper = new StockOverStockDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);

            #endregion
        }
    }

    /// <summary>
    /// 分品项、结存报表的数据访问类
    /// </summary>
    public class StockOverStockDataSourceHelper
    {
        private readonly DbHelper dbHelper;

        #region 构造函数

        /// <summary>
        /// 构造函数。
        /// </summary>
        public StockOverStockDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        #endregion

        #region 公共成员

        #region DoQuery : DataTable 执行查询或存储过程

        /// <summary>
        /// 执行查询或存储过程
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // The arguments are positional, so their order must match the procedure's parameter
            // order.
            return
                GetResultDataTable(dbHelper.ExecuteProcedure("FZGoodsJYTJ",
                                                             queryParams["ktypeid"], queryParams["fenddate"], queryParams["ctypeid"]
                                                             ,AppUtils.UserInfo.UserID)
                    );
        }

        /// <summary>
        /// 根据execute出来的datatable。加金额列
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            // Each row's jyje is price times Jqty; for example, price 2.5 and Jqty 4 give 10. A
            // database null in either column makes Convert.ToDecimal throw, and an existing jyje
            // column makes Columns.Add throw.
            dt.Columns.Add("jyje", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                dr["jyje"] = Convert.ToDecimal(dr["price"]) * Convert.ToDecimal(dr["Jqty"]);
            }
            return dt;
        }
        #endregion

        #endregion

    }
}
