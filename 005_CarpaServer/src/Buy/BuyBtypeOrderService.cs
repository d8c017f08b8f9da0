/*
 * Serves a paged report page. Initialize fills the page Context with default filters, permission
 * flags and a data source that wraps the page parameters. When the grid queries,
 * BuyBtypeOrderDataSource.DoQuery hands its DbHelper to BuyBtypeOrderDataSourceHelper. That helper
 * turns the same parameter hash into arguments for the FNOrderBtype_BS procedure and returns the
 * procedure's table. The hash is shared: the helper writes a default ochildfullname back into it
 * before binding.
 */
namespace CarpaServer.Buy
{
    using System;
    using System.Data;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa;
    using Galbenia.XiWa.Script;

    public class BuyBtypeOrderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The ptypeid value and its display name fall back to empty strings when the page was
            // opened without them, so the view always finds both keys.
            IHashObject resultInfo = new HashObject();
            resultInfo["ptypeid"] = PageParams.ContainsKey("ptypeid")
                ? PageParams.GetValue<string>("ptypeid").ToString()
                : "";
            resultInfo["pfullname"] = PageParams.ContainsKey("ptypeid_pfullname")
                ? PageParams.GetValue<string>("ptypeid_pfullname").ToString()
                : "";

            // Two date ranges start out identical, each running from CheckMonthProcDate to
            // GetCruDate. The jh pair is bound separately as @szToBeginDate and @szToEndDate.
            resultInfo["startdate"] = AppUtils.CheckMonthProcDate();
            resultInfo["enddate"] = AppUtils.GetCruDate();

            resultInfo["jhstartdate"] = AppUtils.CheckMonthProcDate();
            resultInfo["jhenddate"] = AppUtils.GetCruDate();

            Context["info"] = resultInfo;

            // The data source keeps a reference to PageParams, not to the info hash above. The
            // query therefore reads whatever filter keys the page parameters hold at query time.
            Context["BuyBtypeOrderDataSource"] = new BuyBtypeOrderDataSource(PageParams);
            Context["enablePrint"] = UserLimit.GYSCGDHTJ_DY;
            // Without the UserLimit.GYSCGDHTJ_CBCK right the view receives a four-asterisk mask;
            // with it, an empty string.
            Context["ReplaceText"] = UserLimit.GYSCGDHTJ_CBCK ? "" : "****";
            Context["enableLinkPage"] = UserLimit.SPCGDHTJ;
            AppUtils.GetDigits(Context);
            Context["Opid2"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(34, AppUtils.UserInfo.BranchID);
        }
    }

    [Serializable]
    [DelayQuery]
    public class BuyBtypeOrderDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string is taken from the logged-in user's info when the data source is
        /// built. The page parameters become queryParams, which DoQuery reads later.
        /// </summary>
        public BuyBtypeOrderDataSource(Galbenia.Web.Script.IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        /// <summary>
        /// A fresh helper is made for each query and binds its parameters on the DbHelper the base
        /// class supplies.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BuyBtypeOrderDataSourceHelper service = new BuyBtypeOrderDataSourceHelper(dbHelper);
            return service.DoQuery(queryParams);
        }

        /// <summary>
        /// Registers four result column names as summary items.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("dhqty");
            items.Add("dhtotal");
            items.Add("wcqty");
            items.Add("wwcqty");
        }
    }

    public class BuyBtypeOrderDataSourceHelper
    {
        private DbHelper dbHelper;
        public BuyBtypeOrderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Binds every filter as a named parameter, runs FNOrderBtype_BS and returns its table
        /// unchanged.
        /// </summary>
        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is replaced by the fixed label below. The
            // label is written into the caller's hash, so later queries on the same hash see it
            // too.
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
            dbHelper.AddParameter("@szvchtype", 7);
            dbHelper.AddParameter("@szBeginDate", queryParams["startdate"]);
            dbHelper.AddParameter("@szEndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@szToBeginDate", queryParams["jhstartdate"]);
            dbHelper.AddParameter("@szToEndDate", queryParams["jhenddate"]);

            dbHelper.AddParameter("@szPType", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBType", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEType", queryParams["etypeid"]);
            // @szKType2 and @branchid2 are always bound as empty strings, whatever the page
            // parameters hold.
            dbHelper.AddParameter("@szKType2", "");
            dbHelper.AddParameter("@szKType", queryParams["ktypeid"]);
            dbHelper.AddParameter("@include", queryParams["IncludeB"]);
            dbHelper.AddParameter("@CustValue1", queryParams["ochildfullname"]);
            dbHelper.AddParameter("@branchid2", "");
            dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
            // AuditStatus is the one filter passed through ToString, so a null value here throws
            // NullReferenceException. The other filters go through as they are.
            dbHelper.AddParameter("@AuditStatus", queryParams["AuditStatus"].ToString());
            // The operator comes from the current user in AppUtils.UserInfo, not from a page
            // parameter.
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@flag", 1);
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);

            DataTable queryResult = new DataTable();
            queryResult = dbHelper.ExecuteProcedure("FNOrderBtype_BS");

            return queryResult;
        }
    }
}
