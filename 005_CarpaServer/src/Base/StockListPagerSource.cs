/*
 * Pager data source for the warehouse list. The constructor fixes three filters on the page
 * parameters: not deleted, current operator and table Stock. DoQuery passes them to
 * StockPageHelper.List instead of using the DbHelper it receives.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Base
{
    /// <summary>
    /// 表格仓库数据列表。
    /// </summary>
    [Serializable()]
    class StockListPagerSource : XWDbPagerDataSource
    {
        public StockListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["ifDeleted"] = 0;
            queryParams["chvOperatorID"] = UserInfo.UserID;
            queryParams["DbName"] = "Stock";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return StockPageHelper.List(queryParams);
        }
    }
}
