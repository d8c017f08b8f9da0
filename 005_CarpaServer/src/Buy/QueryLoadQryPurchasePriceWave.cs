/*
 * Backs the purchase price analysis page. Initialize sets a title, default dates and a
 * delayed-query data source. The helper runs FZBuyPtypePopple with the product id, the partner id
 * and a date range. Unless DisplayStoped is true, it then keeps only the rows whose stop column is
 * 0.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer.Base;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    public class LoadQryPurchasePriceWaveService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "商品进价分析";
            this.Context["StartDate"] = AppUtils.CheckMonthProcDate();
            this.Context["Enddate"] = AppUtils.GetCruDate();
            this.Context["LoadQryPurchasePriceWaveDataSource"] = new LoadQryPurchasePriceWaveDataSource(this.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class LoadQryPurchasePriceWaveDataSource : XWDbPagerDataSource
    {
        public LoadQryPurchasePriceWaveDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            LoadQryPurchasePriceWaveDataSourceHelper helper = new LoadQryPurchasePriceWaveDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class LoadQryPurchasePriceWaveDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public LoadQryPurchasePriceWaveDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt;
            // The range runs from StartDate (2000-01-15 when none is given; the page checks only
            // Enddate) up to Enddate.
            dt = dbHelper.ExecuteProcedure("FZBuyPtypePopple", new object[] { queryParams["ptypeid"].ToString(), queryParams["btypeid"].ToString(), (queryParams["StartDate"] ?? "2000-01-15").ToString(), queryParams["Enddate"].ToString() });
            // DisplayStoped must be present as a bool, because a null or other type makes the cast
            // throw. When it is false, RowFilter selects rows with stop = 0 and ToTable copies
            // them into a new table, so the returned table holds only those rows.
            if (!(bool)queryParams["DisplayStoped"])
            {
                dt.DefaultView.RowFilter = " stop = 0 ";
                dt = dt.DefaultView.ToTable();
            }
            return dt;
        }
    }
}
