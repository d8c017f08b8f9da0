/*
 * Supports the stock upper/lower limit page. Initialize places a StockAlermDataSource and two
 * fixed counts in Context. The data source lists warehouses under the user's PublicManKty through
 * StockAlermDataSourceHelper and Web_QuerySearchMoreInfo. CheckStockAlerm is a separate web method
 * that counts the selected warehouses before submission and returns the count with their names.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 修改库存上下限
    /// </summary>
    [NeedLogin]
    public class StockAlermStockSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["StockAlermDataSource"] = new StockAlermDataSource(PageParams);
            Context["sysCount"] = 5;
            Context["sysInputCount"] = 30;
        }

        /// <summary>
        /// 提交前检验选中仓位是否超过10万条
        /// </summary>
        /// <param name="strStockList"></param>
        /// <returns></returns>
        [WebMethod]
        public object[] CheckStockAlerm(string strStockList)
        {
            // The result pair is the row count and the names, each preceded by a newline. For
            // example, rows A and B give 2 and "\nA\nB".
            int iTemp = 0;
            string str = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table = dbHelper.ExecuteProcedure("Web_QueryStockListCount", strStockList, UserInfo.UserID);

                // At 100000 rows or more an error is raised instead of a result, so the client
                // gets no count in that case.
                if (table.Rows.Count >= 100000)
                {
                    throw new Exception("选中仓库不能超过100000个！");
                }
                else
                {
                    foreach (DataRow row in table.Rows)
                    {
                        str = str + "\n" + row["fullname"].ToString();
                    }
                    iTemp = table.Rows.Count;
                }
            }
            return new object[] { iTemp, str };
        }
    }

#region 仓库数据提供类
    /// <summary>
    /// 修改库存上下限数据提供
    /// </summary>
    [Serializable]
    public class StockAlermDataSource : XWDbPagerDataSource
    {
        public StockAlermDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Parent warehouse and ntype are fixed here, overriding the page's values. They are
            // the only dictionary entries the helper passes to the procedure, as positional
            // arguments.
            queryParams["parid"] = UserInfo.PublicManKty;
            queryParams["ntype"] = "0";
        }

        /// <summary>
        /// 执行数据库查询
        /// </summary>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockAlermDataSourceHelper helper = new StockAlermDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    /// <summary>
    /// 修改库存上下限辅助类
    /// </summary>
    public class StockAlermDataSourceHelper
    {
        private DbHelper dbHelper;

        public StockAlermDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            queryParams["isallktype"] = 2;
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QuerySearchMoreInfo",
                UserInfo.UserID, "K",queryParams["parid"], "", "", queryParams["ntype"]));
        }

        /// <summary>
        /// Returns the procedure result unchanged.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }

    }
#endregion
}
