/*
 * Pages the in/out stock distribution list by handing the stored page parameters to
 * InOutStockDstListDataSourceHelper, which runs the stored procedure on the DbHelper the base
 * supplies.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.DbPage;

namespace CarpaServer.Stock
{
	[Serializable]
    [DelayQuery]
    public class InOutStockDstListDataSource : DistributingDbPagerDataSource
	{
        public InOutStockDstListDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{

            // Configures the base pager: ptypeid is the key field, ktypeid is the distributing
            // field, the four quantity columns are shown fields and DistributingExpand is the
            // drill-down column name.
            queryParams = pageParams;
            KeyField = "ptypeid";
            DistributingField = "ktypeid";
            ShowFields.Add("QCqty");
            ShowFields.Add("InQty");
            ShowFields.Add("OutQty");
            ShowFields.Add("Qmqty");
            DistributingExpandColumnName = "DistributingExpand"; //分布下钻列的名称
            DistributingBaseTypeName = "ktype";
            
		}
        protected override DataTable DoQuery(DbHelper dbHelper)
		{
            InOutStockDstListDataSourceHelper helper = new InOutStockDstListDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Keeps the base summary items and adds totals for the four quantity columns.
            base.AddSummaryItems(items);
            items.Add("qcqty");
            items.Add("InQty");
            items.Add("OutQty");
            items.Add("Qmqty");
        }
	}
}
