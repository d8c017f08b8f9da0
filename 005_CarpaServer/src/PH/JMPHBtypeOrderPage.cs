/*
 * Serves the chain's store purchase order query page. Initialize fills two default date ranges,
 * the branch and product filters, print and link permissions and two operation settings into the
 * context. It also creates a delayed pager data source that holds the page parameters. When that
 * data source queries, it hands the parameters to JMPHBtypeOrderDataSourceHelper, which binds them
 * as procedure parameters and returns the table from FNOrderBtype_BS. AddSummaryItems names the
 * columns listed as summary items.
 */
using System;
using System.Web;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;
using System.Data;
using CarpaServer.vch;
 

namespace CarpaServer.PH
{
    //店铺采购订单查询连锁
    public class JMPHBtypeOrderService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();

            info["jhstartdate"] = AppUtils.CheckMonthProcDate();
            info["jhenddate"] = AppUtils.GetCruDate();

            // Users for whom IsJmOperator is true start with their own branch id and name; all
            // other users start with empty values.
            info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "";
            info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchName : "";

            /* 以下参数用于从"按商品查询"页面传入的查询条件 */
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") ? PageParams.GetValue<string>("ptypeid").ToString() : "";
            // The product name is read under its own key, so a caller can pass ptypeid without
            // ptypeid_pfullname and get an empty name.
            info["pfullname"] = PageParams.ContainsKey("ptypeid_pfullname") ? PageParams.GetValue<string>("ptypeid_pfullname").ToString() : "";

            this.Context["info"] = info;
            // isEnablePrint is just the negation of IsJmOperator and is separate from the
            // enablePrint permission set below.
            this.Context["isEnablePrint"] = (AppUtils.UserInfo.IsJmOperator ? false : true);
            this.Context["JMPHBtypeOrderDataSource"] = new JMPHBtypeOrderDataSource(PageParams);
            this.Context["enablePrint"] = UserLimit.JMSDHTJ_DY;
            this.Context["enableLinkPage"] = UserLimit.JMSSPDHTJ;

            AppUtils.GetDigits(Context);
            // Opid1 and Opid3 are the same key names the helper later reads from the query
            // parameters for @OpId1 and @OpId3.
            this.Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            this.Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }

    [Serializable]
    [DelayQuery]
    public class JMPHBtypeOrderDataSource : XWDbPagerDataSource
    {
        public JMPHBtypeOrderDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // DoQuery reads this stored map, and the helper also writes a default value into it.
            queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            JMPHBtypeOrderDataSourceHelper helper = new JMPHBtypeOrderDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
            items.Add("bdhqty");
            items.Add("bdhtotal");
            items.Add("bwcqty");
            items.Add("bwwcqty");
        }
    }
    public class JMPHBtypeOrderDataSourceHelper
    {
        private DbHelper dbHelper;
        public JMPHBtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is replaced by "全部" in the caller's map
            // itself, so later queries with the same map already carry the default.
            if (queryParams.ContainsKey("ochildfullname") == false)
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString()=="")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }

            // vchtype and AuditStatus are converted to strings, while the other values go to the
            // procedure exactly as they are stored.
            dbHelper.AddParameter("@szvchtype", queryParams["vchtype"].ToString());
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);
            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            // These filters are always sent empty from this page.
            dbHelper.AddParameter("@szBType", "");
            dbHelper.AddParameter("@szEType", "");
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", "");
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);// "关联单号"
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag", 1);	// 1：连锁  2:连锁导出excel

            // 增加跳转单据过滤值的参数
            dbHelper.AddParameter("@OpId1", queryParams["Opid1"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);

            DataTable dt = new DataTable();
            // The procedure's result replaces the empty table created above and is returned
            // unchanged.
            dt = dbHelper.ExecuteProcedure("FNOrderBtype_BS");
            return dt;
        }
    }
}
