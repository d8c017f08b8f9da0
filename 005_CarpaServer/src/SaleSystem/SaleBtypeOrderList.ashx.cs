/*
 * Serves a customer order statistics page. Initialize replaces missing or null order-date and
 * delivery-date bounds in PageParams with defaults from AppUtils.CheckMonthProcDate and
 * AppUtils.GetCruDate. It then exposes that same object as "info" and passes it as the query
 * parameters of SaleBtypeOrderListDataSource. On query, the data source delegates to
 * SaleBtypeOrderListDataSourceHelper, which binds the filters to FNOrderBtype_BS and returns its
 * table; four of its columns get summary items. GetOperationList returns the operator list for a
 * given operation type and branch.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using System.Collections;

namespace CarpaServer.SaleSystem
{
    public class SaleBtypeOrderListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Each date keeps the incoming value only when the key exists and is non-null; an
            // empty string passes through unchanged rather than being replaced by the default.
            string startdate = (this.PageParams.ContainsKey("startdate") && this.PageParams["startdate"] != null) ? this.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string enddate = (this.PageParams.ContainsKey("enddate") && this.PageParams["enddate"] != null) ? this.PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            string jhstartdate = (this.PageParams.ContainsKey("jhstartdate") && this.PageParams["jhstartdate"] != null) ? this.PageParams["jhstartdate"].ToString() : AppUtils.CheckMonthProcDate();
            string jhenddate = (this.PageParams.ContainsKey("jhenddate") && this.PageParams["jhenddate"] != null) ? this.PageParams["jhenddate"].ToString() : AppUtils.GetCruDate();
            this.PageParams["startdate"] = startdate;
            this.PageParams["enddate"] = enddate;
            this.PageParams["jhstartdate"] = jhstartdate;
            this.PageParams["jhenddate"] = jhenddate;
            IHashObject info = new HashObject();
            // info ends up as the PageParams object itself, so it already carries the four dates
            // written just above.
            info = this.PageParams;
            this.Context["info"] = info;
            this.Context["SaleBtypeOrderListDataSource"] = new SaleBtypeOrderListDataSource(this.PageParams);
            // PageParams must carry a non-null ctypeid, or ToString throws here; the list is
            // fetched for operation type 1 in that branch.
            this.Context["ddlOpTypeSource1"] = SalePageHelper.GetOperationListAndEmptyByOp(1, info["ctypeid"].ToString());
            this.Context["enablePrint"] = UserLimit.KHDHTJ_DY;
            this.Context["enableLinkPage"] = UserLimit.SPXSDHTJ;
           
            AppUtils.GetDigits(Context);
        }

        [WebMethod]
        public IList GetOperationList(int opType, string branchId)
        {
            return SalePageHelper.GetOperationListByOp(opType, branchId);
        }
    }

    [Serializable]
    [DelayQuery]
    public class SaleBtypeOrderListDataSource : XWDbPagerDataSource
    {
        public SaleBtypeOrderListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SaleBtypeOrderListDataSourceHelper helper = new SaleBtypeOrderListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Each name added here must be a column of the table FNOrderBtype_BS returns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
      
        }
    }
    public class SaleBtypeOrderListDataSourceHelper
    {
        private DbHelper dbHelper;

        public SaleBtypeOrderListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname becomes "全部" and is written back into
            // queryParams, so later queries on the same object keep it; the procedure receives it
            // as @CustValue1.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
          
            dbHelper.AddParameter("@szvchtype", 8);//前台 选项目前只会出订单
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);

            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);

            dbHelper.AddParameter("@szPType",queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
            // @szKType2 and @branchid2 are always sent as empty strings, whatever the page
            // supplies.
            dbHelper.AddParameter("@szKType2","");
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);

            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2","");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // AuditStatus must be present and non-null, since ToString is called on it.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag", 0);
            // A null or empty opid sends "0"; any other opid string is passed as is, so "12" stays
            // "12".
            dbHelper.AddParameter("@OpID1", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0"));
            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FNOrderBtype_BS");
            return dt;
        }
    }

}
