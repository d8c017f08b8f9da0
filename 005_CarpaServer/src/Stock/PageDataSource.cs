/*
 * Pages other stock in/out records by passing the page parameters to PageDataSourceHelper on each
 * query. The class carries the DelayQuery attribute, and its subtotal and total rows sum qty,
 * total and retailtotal.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock
{
    [Serializable]
    [DelayQuery]
    public class PageDataSource : XWDbPagerDataSource
    {
        public PageDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PageDataSourceHelper helper = new PageDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// 定义在小计和合计行需要定义显示哪些统计信息
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("retailtotal");
        }
    }
}
