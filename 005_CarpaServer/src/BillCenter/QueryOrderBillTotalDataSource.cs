/*
 * Serves the 商品订货统计 page and its paged data. Initialize fills the context with the title, the
 * print and display rights and a default filter, then places a QueryOrderBillTotalDataSource built
 * on the page parameters in the context. When the grid queries, that data source hands its
 * DbHelper to QueryOrderBillTotalDataSourceHelper, which binds the filter values as parameters and
 * runs the stored procedure FZOrderBillTotal. Qty1, Qty2, Qty3 and Total are summed for the
 * summary row.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.BillCenter
{
    public class QueryOrderBillTotalService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "商品订货统计";
            Context["enablePrint"] = UserLimit.SPDHTJ_DY;
            // Without the SPDHTJ_CBCK right the page receives **** as replacement text; with it,
            // an empty string. JMReplaceText follows the same rule with SPDHTJ_JMDCBCK.
            Context["ReplaceText"] = UserLimit.SPDHTJ_CBCK ? "" : "****";
            Context["JMReplaceText"] = UserLimit.SPDHTJ_JMDCBCK ? "" : "****";
            IHashObject info = new HashObject();
            
            Boolean IsJmOperator = AppUtils.UserInfo.IsJmOperator;
            string LoginBranchID = AppUtils.UserInfo.BranchID.ToString();
            // An IsJmOperator user starts with their own branch ID and name and cannot change it,
            // because BranchIsEnabled is false; anyone else starts at 00001 / 内部机构 with the branch
            // picker enabled.
            info["ctypeid"] = IsJmOperator ? LoginBranchID : "00001";
            info["cfullname"] = IsJmOperator ? AppUtils.GetBaseFullName("Branch", LoginBranchID) : "内部机构";
            // Both date ranges (Start/End and ToStart/ToEnd) default to the same span, from
            // CheckMonthProcDate up to the current date.
            info["StartDate"] = AppUtils.CheckMonthProcDate();
            info["Enddate"] = AppUtils.GetCruDate();
            info["ToStartDate"] = AppUtils.CheckMonthProcDate();
            info["ToEnddate"] = AppUtils.GetCruDate();
            Context["BranchIsEnabled"] = !IsJmOperator;
            Context["info"] = info;
            Context["IsJmOperator"] = IsJmOperator;
            Context["QueryOrderBillTotalDataSource"] = new QueryOrderBillTotalDataSource(PageParams);
        }
    }
    [Serializable]
    [DelayQuery]
    public class QueryOrderBillTotalDataSource : XWDbPagerDataSource
    {

        /// <summary>
        /// Keeps the page parameters in the inherited queryParams field so that DoQuery can read
        /// the filters later, using the current user's connection string.
        /// </summary>
        public QueryOrderBillTotalDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        /// <summary>
        /// Delegates parameter binding and the procedure call to the helper, passing the DbHelper
        /// supplied by the base class.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            QueryOrderBillTotalDataSourceHelper helper = new QueryOrderBillTotalDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("Qty1");
            items.Add("Qty2");
            items.Add("Qty3");
            items.Add("Total");

        }
    }
    public class QueryOrderBillTotalDataSourceHelper
    {
        private DbHelper dbHelper;
        public QueryOrderBillTotalDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Each filter is read from queryParams and bound to a procedure parameter; the helper adds
        /// parameters to the DbHelper it was given and then executes FZOrderBillTotal on it.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {

            dbHelper.AddParameter("szvchtype", queryParams["vtypeid"].ToString());
            dbHelper.AddParameter("szBeginDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("szToBeginDate", queryParams["ToStartDate"].ToString());
            dbHelper.AddParameter("szToEndDate", queryParams["ToEnddate"].ToString());
            // No product filter is applied here: szPType is always bound as an empty string.
            dbHelper.AddParameter("szPType", "");
            dbHelper.AddParameter("szBType", queryParams["btypeid"].ToString());
            dbHelper.AddParameter("szEType", queryParams["etypeid"].ToString());
            dbHelper.AddParameter("szKtype", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("include", queryParams["IncludeB"]);
            // CustValue1 receives 全部 when no ochildtypeid was chosen, otherwise the display name
            // from ochildfullname rather than the ID.
            dbHelper.AddParameter("CustValue1", queryParams["ochildtypeid"].ToString() == "" ? "全部" : queryParams["ochildfullname"].ToString());
            dbHelper.AddParameter("includez", 0);
            dbHelper.AddParameter("includeJ", 0);
            // For an IsJmOperator user mentype is 2 and branchid comes from the user's own
            // BranchID, so any ctypeid in the page parameters is ignored; other users get mentype
            // 0 and the chosen ctypeid.
            dbHelper.AddParameter("mentype", AppUtils.UserInfo.IsJmOperator?2:0);
            dbHelper.AddParameter("branchid", AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("AuditStatus", queryParams["AuditStatus"].ToString());
            DataTable dt = dbHelper.ExecuteProcedure("FZOrderBillTotal");
            return dt;
        }
    }
}
