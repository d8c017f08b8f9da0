/*
 * Builds the detail page of the other stock-in/out statistics and runs its query. Initialize fills
 * the page Context: default dates, permission flags, mask strings, the raw page parameters and a
 * PageDataSourceDetail built from those parameters. That data source keeps the parameters in
 * queryParams until its DoQuery runs. DoQuery hands them to PageDataDetailSourceHelper, which
 * binds them as parameters of the stored procedure OtherStockInOutQuery and returns its table
 * unchanged. Subtotals and summary rows cover qty, total and retailtotal.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Collections.Generic;  //引入集合命名空间
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 其它出入库单据统计----明细
    /// </summary>
    public class OtherStockInOutQueryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "其它出入库单统计--明细";
            Context["startdate"] = AppUtils.CheckMonthProcDate();       
            Context["enddate"] = AppUtils.GetCruDate();
            Context["enablePrint"] = UserLimit.QTCRKDTJ_DY;
            // The same PageParams object goes to the data source, which keeps it in queryParams
            // for its later query.
            Context["PageDataSource"] = new PageDataSourceDetail(PageParams);
            // Each is an empty string when the user holds the permission and "****" when not.
            Context["stockOut"] = UserLimit.QTCKD_CBCK ? "" : "****";//其它出库
            Context["stockIn"] = UserLimit.QTRKD_CBCK ? "" : "****";//其它入库
            Context["obj"] = PageParams;
            Context["WLDW"] = PageParams.GetValue<string>("btypeid", "");
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            // Enabled only when the current user is not an IsJmOperator user.
            Context["BranchIsEnabled"] = !isJmOperator;  //加盟操作员屏蔽“仓库分析月份汇总”按钮
        }
    }

    [System.Serializable]
    [DelayQuery]
    public class PageDataSourceDetail : DressDbPagerDataSource
    {
        public PageDataSourceDetail(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Column names in the query result that FieldSettings treats as the product, colour
            // and size ids.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            // These three column names match the ones added in AddSummaryItems.
            NeedSubtotalFields.Add("qty");
            NeedSubtotalFields.Add("total");
            NeedSubtotalFields.Add("retailtotal");
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is made for each query and adds its parameters to the dbHelper passed
            // in.
            var helper = new PageDataDetailSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("total");
            items.Add("retailtotal");
        }
    }

    /// <summary>
    /// 本模块的存储过程调用逻辑处理类
    /// </summary>
    public class PageDataDetailSourceHelper
    {
        private DbHelper dbhelper;

        public PageDataDetailSourceHelper(DbHelper dbhelper)
        {
            this.dbhelper = dbhelper;
        }

        public DataTable DoQuery(IHashObject QueryParams)
        {
            dbhelper.AddParameter("@Ptypeid", QueryParams.GetValue<string>("ptypeid", ""));  //商品ptypeid
            dbhelper.AddParameter("@Ctypeid", QueryParams.GetValue<string>("ctypeid", ""));  //商品分类ctypeid
            dbhelper.AddParameter("@Etypeid", QueryParams.GetValue<string>("etypeid", ""));  //业务员ID
            dbhelper.AddParameter("@Ktypeid", QueryParams.GetValue<string>("ktypeid", ""));  //仓库ktypeid
            dbhelper.AddParameter("@Btypeid", QueryParams.GetValue<string>("btypeid", ""));  //往来单位ID
            // Unlike the GetValue calls above, these read the indexer and call ToString, so pcrec
            // and psrec need a non-null value; an empty string becomes -1, and any other value is
            // passed as it is.
            dbhelper.AddParameter("@Colorid", (QueryParams["pcrec"].ToString() == "") ? -1 : QueryParams["pcrec"]);
            dbhelper.AddParameter("@Sizeid", (QueryParams["psrec"].ToString() == "") ? -1 : QueryParams["psrec"]);
            dbhelper.AddParameter("@BillDate_s", QueryParams.GetValue<string>("startdate", ""));
            dbhelper.AddParameter("@BillDate_e", QueryParams.GetValue<string>("enddate", ""));
            // vchcode defaults to 0 when it is absent.
            dbhelper.AddParameter("@vchcode", QueryParams.GetValue<int>("vchcode", 0));
            dbhelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            // The user id and the fixed mode "M" come from the session and the code, not from the
            // page parameters.
            dbhelper.AddParameter("@cMode", "M");
            return dbhelper.ExecuteProcedure("OtherStockInOutQuery");
        }
    }

}
