/*
 * Shows a department or employee receivable/payable detail ledger with a running balance.
 * Initialize first asks a stored procedure for the opening balance before the start date. It then
 * passes that figure both to the data source and to the page context. The data source runs the
 * detail procedure and appends a lefttotal column that carries the balance forward row by row from
 * the opening amount.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class DepEmployeeArApDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The opening balance must be computed before the data source is built, because the
            // running balance in DoQuery starts from it.
            decimal pretotal = GetDepartPreTotal(PageParams["dtypeid"].ToString(), PageParams["etypeid"].ToString(),
                PageParams["startdate"].ToString(), PageParams["enddate"].ToString(), PageParams["ntype"].ToString(),
                PageParams["stypeid"].ToString(), PageParams["bhys"].ToString());

            Context["DepEmployeeArApDetailDataSource"] = new DepEmployeeArApDetailDataSource(PageParams, pretotal);
            SetContext(PageParams, pretotal);
        }

        private void SetContext(IHashObject PageParams, decimal pretotal)
        {
            Context["dfullname"] = AppUtils.GetBaseFullName("department", PageParams["dtypeid"].ToString());
            Context["efullname"] = AppUtils.GetBaseFullName("employee", PageParams["etypeid"].ToString());           
            // The opening balance is shown rounded to two decimals. The unrounded value goes to
            // the data source.
            Context["pretotal"] = AppUtils.FormatNumberZero(pretotal,2);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["showzeroqty"] = false;
            // An ntype of "1" labels the report as receivables ("收"), and any other value labels
            // it as payables ("付").
            if (PageParams["ntype"].ToString() == "1")
                Context["repname"] = "收";
            else
                Context["repname"] = "付";
        }

        public decimal GetDepartPreTotal(string dtypeid, string etypeid, string startdate, string enddate, string ntype,string stypeid, string bhys)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@DTypeId", dtypeid);
                dbHelper.AddParameter("@ETypeId", etypeid);
                dbHelper.AddParameter("@STypeId", stypeid);
                dbHelper.AddParameter("@StartDate", startdate);
                dbHelper.AddParameter("@EndDate", enddate);
                dbHelper.AddParameter("@ShowRedWord", 1);
                dbHelper.AddParameter("@Type",ntype);
                dbHelper.AddParameter("@Bhys", bhys);
                dbHelper.AddOutputParameter("@BeforeMoney", 0m);
                IHashObject dicPara = dbHelper.ExecuteOutputParameterProcedure("Web_QueryDepartmentEmployeeDetailGetBefore");
                
                return Convert.ToDecimal(dicPara["@BeforeMoney"]);
            }
        }
    }

    [Serializable]
    public class DepEmployeeArApDetailDataSource : XWDbPagerDataSource
    {
        public DepEmployeeArApDetailDataSource(IHashObject pageParams, decimal pretotal)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the page's parameter object, so the keys set below are added
            // to the page parameters as well.
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["pretotal"] = pretotal;
            queryParams["showredword"] = "1";
            queryParams["sortfield"] = "b.billdate";
            queryParams["sorttype"] = "asc";
            
            // The procedure reads the ledger type under "type", so ntype is copied to that key.
            queryParams["type"] = queryParams["ntype"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryDepartmentEmployeeDetail", queryParams);
            
            decimal pretotal = Convert.ToDecimal(queryParams["pretotal"]);
            decimal balance = 0;
                        
            // Worked example: pretotal=100 with rows (artotal 50, aptotal 20) then (0, 40) gives
            // lefttotal 130 and then 90. Each row's artotal and aptotal must be non-null decimals,
            // or the unboxing cast throws.
            dt.Columns.Add("lefttotal",typeof(decimal));
            foreach (DataRow row in dt.Rows)
            {
                balance += (decimal)row["artotal"] - (decimal)row["aptotal"];
                row["lefttotal"] = pretotal + balance;
            }

            return dt;
        }

        /// <summary>
        /// Only the receivable and payable columns are totalled. The running balance is not summed.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("artotal");
            items.Add("aptotal");
        }
    }
}
