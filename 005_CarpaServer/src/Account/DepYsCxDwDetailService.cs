/*
 * Builds a receivable detail page for one department and trading unit over a date range.
 * Initialize first asks a stored procedure for the opening balance through an output parameter.
 * That figure goes two ways: formatted into the page context for display, and stored in the paged
 * data source. The data source runs the detail procedure and derives a running balance column from
 * it. BillDzCxGcSpService adds nothing beyond the base initialization.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepYsCxDwDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The opening balance is computed once, before anything else, because both the data
            // source and the context values need the same figure.
            decimal pretotal = GetDepartPreTotal(PageParams["dtypeid"].ToString(), PageParams["btypeid"].ToString(),
                PageParams["startdate"].ToString(), PageParams["enddate"].ToString(), PageParams["stypeid"].ToString(), PageParams["bhys"].ToString());
            Context["DepYsCxDwDetailDataSource"] = new DepYsCxDwDetailDataSource(base.PageParams, pretotal);
            SetContext(base.PageParams, pretotal);
        }

        //设置context数据
        private void SetContext(IHashObject PageParams, decimal pretotal)
        {
            Context["dfullname"] = AppUtils.GetBaseFullName("department", PageParams["dtypeid"].ToString());
            Context["bfullname"] = AppUtils.GetBaseFullName("btype", PageParams["btypeid"].ToString());
            Context["pretotal"] = AppUtils.FormatNumberZero(pretotal, 2);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["showzeroqty"] = false;
        }

        /*
         * 取得往来部门的上期结余数
         */
        public decimal GetDepartPreTotal(string dtypeid, string btypeid, string startdate,
            string enddate, string stypeid, string bhys)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@DTypeId", dtypeid);
                dbHelper.AddParameter("@BTypeId", btypeid);
                dbHelper.AddParameter("@STypeId", stypeid);
                dbHelper.AddParameter("@StartDate", startdate);
                dbHelper.AddParameter("@EndDate", enddate);
                dbHelper.AddParameter("@ShowRedWord", 1);
                dbHelper.AddParameter("@Type", 1);//1应收2应付
                dbHelper.AddParameter("@Bhys", bhys);//是否已审核
                // The output parameter is seeded with 0, and its value after the call is read back
                // by name from the hash the procedure returns.
                dbHelper.AddOutputParameter("@BeforeMoney", (decimal)0.00);
                IHashObject items = dbHelper.ExecuteOutputParameterProcedure("Web_QueryDepartmentBTypeDetailGetBefore");
                return Convert.ToDecimal(items["@BeforeMoney"]);
            }
        }
    }
    [Serializable]
    public class DepYsCxDwDetailDataSource : XWDbPagerDataSource
    {
        public DepYsCxDwDetailDataSource(IHashObject pageParams, decimal pretotal)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // The opening balance rides in the query parameters so that DoQuery, which runs later,
            // can start the running balance from it.
            queryParams["pretotal"] = pretotal;
            queryParams["showredword"] = "1";
            queryParams["sortfield"] = "b.billdate";
            queryParams["sorttype"] = "asc";
            queryParams["Type"] = 1;//1应收2应付
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable table = AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentBTypeDetail", queryParams);
            decimal total = 0;
            decimal pretotal = Convert.ToDecimal(queryParams["pretotal"]);
            // The column is added after the procedure returns, so it never comes from the
            // database. Each row holds the opening balance plus the cumulative artotal minus
            // aptotal. Example: opening 100, rows (50, 20) then (0, 10) give 130 and 120. The
            // balance follows the row order the procedure returns.
            table.Columns.Add("lefttotal", typeof(decimal));
            foreach (DataRow row in table.Rows)
            {
                // The casts need non-null decimal values in both columns; a DBNull cell makes the
                // unboxing throw.
                total = total + (decimal)row["artotal"] - (decimal)row["aptotal"];
                row["lefttotal"] = pretotal + total;
            }
            return table;

        }

        /// <summary>
        /// Only the two movement columns are totalled; lefttotal is a running figure and has no
        /// meaningful sum.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("artotal");
            items.Add("aptotal");
        }
    }
    [NeedLogin]
    public class BillDzCxGcSpService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
