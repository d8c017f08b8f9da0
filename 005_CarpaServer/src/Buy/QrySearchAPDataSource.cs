/*
 * Paged data source for the payables query page. It keeps the page parameters, hands each query to
 * QrySearchAPDataSourceHelper with the DbHelper it is given, and lists four payable columns to be
 * totalled in the summary row.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 应付款查询-的datasource
    /// </summary>
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class QrySearchAPDataSource : XWDbPagerDataSource
    {
        public QrySearchAPDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The parameters are stored so that the delayed query can read them when DoQuery runs.
            queryParams = pageParams;
        }


        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QrySearchAPDataSourceHelper helper = new QrySearchAPDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        // 附加总计
        public override void AddSummaryItems(SummaryItemCollection items)
        {          
            items.Add("ApTotal00");
            items.Add("ApTotal");
            items.Add("ApTotalAdd");
            items.Add("ApTotalDec");
        }
    }
}
