/*
 * Stock in/out detail source that fetches its rows from InOutStockDstDetailDataSourceHelper using
 * the page parameters. It groups them by keykeyid and spreads them by ktypeid over four quantity
 * fields, with captions taken from the ktype base info.
 */
using CarpaServer.DbPage;
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 库存账转门架明细账数据源
    /// </summary>
    [Serializable]
    [DelayQueryAttribute]
    public class InOutStockDstDetailDataSource : DistributingDbPagerDataSource
    {
        #region 初始化
        public InOutStockDstDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Assigned directly, so base.SetQueryParams does not run for these parameters.
            queryParams = pageParams;
            KeyField = "keykeyid";
            DistributingField = "ktypeid";
            ShowFields.Add("QCqty");
            ShowFields.Add("InQty");
            ShowFields.Add("OutQty");
            ShowFields.Add("Qmqty");
            // Turns off the shared static sort for every instance, so the helper must already
            // return each keykeyid's rows together.
            AllowSort = false;
            this.DistributingExpandColumnName = "DistributingExpand";
            // Kept only if XWSettings finds ktype; otherwise captions show raw key values.
            this.DistributingBaseTypeName = "ktype";
        }
        #endregion
        #region 数据源查询
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            InOutStockDstDetailDataSourceHelper h = new InOutStockDstDetailDataSourceHelper(dbHelper);
          return h.DoQuery(queryParams);
        }
        #endregion
        #region AddSummaryItems
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Four plain items are added after the base's distributed and paging items.
            base.AddSummaryItems(items);
            items.Add("qcqty");
            items.Add("InQty");
            items.Add("OutQty");
            items.Add("Qmqty");
        }
        #endregion
    }
}
