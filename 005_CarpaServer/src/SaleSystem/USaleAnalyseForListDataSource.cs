using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 分页查询销售明细表
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class USaleAnalyseForListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// 初始化 USaleAnalyseForListDataSource 对象实例
        /// </summary>
        public USaleAnalyseForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            USaleAnalyseForListDataSourceHelper helper = new USaleAnalyseForListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("BSumQty");
            items.Add("BSumTotal");
            items.Add("Sqty");
            items.Add("STotal");
            items.Add("CostTotal");
            items.Add("Profittotal");
            items.Add("RetailTotal");
        }
    }
}
