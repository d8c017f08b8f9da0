/*
 * Serves the other stock in/out statistics list page. Initialize puts default dates, the title, a
 * print flag, the page parameters, the selected btypeid, cost masks and the branch-enable flag
 * into the context. It also creates a delayed-query data source. That data source passes its
 * stored parameters to a helper, which calls OtherStockInOutQuery in mode "L", and it sums qty,
 * total and retailtotal.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Stock
{
    public class OtherStockInOutQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["startdate"] = AppUtils.CheckMonthProcDate();
            base.Context["enddate"] = AppUtils.GetCruDate();
            base.Context["title"] = "其它出入库单统计--列表";
            base.Context["enablePrint"] = UserLimit.QTCRKDTJ_DY; //打印控制权限
            base.Context["PageDataSource"] = new PageDataSourceList(base.PageParams);
            // Without the matching cost-view permission the page gets "****" as a mask value; with
            // it, it gets an empty string.
            base.Context["stockOut"] = UserLimit.QTCKD_CBCK ? "" : "****";
            base.Context["stockIn"] = UserLimit.QTRKD_CBCK ? "" : "****";
            base.Context["obj"] = base.PageParams;
            base.Context["WLDW"] = base.PageParams.GetValue<string>("btypeid", "");
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            base.Context["BranchIsEnabled"] = !isJmOperator;
        }
    }

    [Serializable, DelayQuery]
    public class PageDataSourceList : XWDbPagerDataSource
    {
        public PageDataSourceList(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            PageDataSourceListHelper dhelper = new PageDataSourceListHelper(dbHelper);
            return dhelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("retailtotal");
        }
    }

    public class PageDataSourceListHelper
    {
        DbHelper dbhelper;

        public PageDataSourceListHelper(DbHelper dbhelper)
        {
            this.dbhelper = dbhelper;
        }

        public DataTable DoQuery(IHashObject QueryParams)
        {
            // GetValue supplies a default for each absent key, so missing filters reach the
            // procedure as empty strings and vchcode as 0. Size and color are always sent empty.
            dbhelper.AddParameter("@Ptypeid", QueryParams.GetValue<string>("ptypeid", ""));
            dbhelper.AddParameter("@Ctypeid", QueryParams.GetValue<string>("ctypeid", ""));
            dbhelper.AddParameter("@Etypeid", QueryParams.GetValue<string>("etypeid", ""));
            dbhelper.AddParameter("@Ktypeid", QueryParams.GetValue<string>("ktypeid", ""));
            dbhelper.AddParameter("@Btypeid", QueryParams.GetValue<string>("btypeid", ""));
            dbhelper.AddParameter("@Sizeid", "");
            dbhelper.AddParameter("@Colorid", "");
            // The dates come only from the request parameters. The startdate and enddate defaults
            // set in Initialize are context values and are not read here.
            dbhelper.AddParameter("@BillDate_s", QueryParams.GetValue<string>("startdate", ""));
            dbhelper.AddParameter("@BillDate_e", QueryParams.GetValue<string>("enddate", ""));
            dbhelper.AddParameter("@vchcode", QueryParams.GetValue<int>("vchcode", 0));//单据ID 点击明细帐带过来的参数
            dbhelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            dbhelper.AddParameter("@cMode", "L");
            return dbhelper.ExecuteProcedure("OtherStockInOutQuery");
        }
    }
}
