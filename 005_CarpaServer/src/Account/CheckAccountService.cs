/*
 * Serves a page that shows rows from CheckAccountDataSource with an opening balance and summed
 * rAdd and rDec columns, and lets the client save invoice amounts back for each row. Initialize
 * reads the page parameters and falls back to AppUtils dates when the range is absent. It then
 * calls GetBalanceValue with the start date to fill PreTotal and stores the pager data source in
 * Context. GetBalanceValue and SaveData are also exposed as web methods, and each opens its own
 * DbHelper and transaction.
 */
using System;
using System.Data;
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class CheckAccountService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //设置上下文变量
            Context["title"] = "开票管理";

            // A missing StartDate or Enddate falls back to AppUtils.CheckMonthProcDate or
            // GetCruDate. StartDate is read back from Context below as the cutoff for the opening
            // balance.
            Context["StartDate"] = (PageParams.Keys.Contains("StartDate") ? PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate());
            Context["Enddate"] = (PageParams.Keys.Contains("Enddate") ? PageParams["Enddate"].ToString() : AppUtils.GetCruDate());
            // A present ShowRedWord is unboxed with a cast, so it must already hold a bool.
            Context["ShowRedWord"] = (PageParams.Keys.Contains("ShowRedWord") ? (bool)PageParams["ShowRedWord"] : false);
            // These four keys are read without a Contains check, unlike the dates and ShowRedWord
            // above.
            Context["ctypeid"] = PageParams["ctypeid"].ToString();
            Context["cfullname"] = PageParams["cfullname"].ToString();
            Context["btypeid"] = PageParams["btypeid"].ToString();
            Context["bfullname"] = PageParams["bfullname"].ToString();
            // The opening balance is computed as of StartDate by calling the web method below
            // directly with lCount 0, and includeYS and includeYF are read from the page
            // parameters as ints.
            Context["PreTotal"] = GetBalanceValue(PageParams["ctypeid"].ToString(), PageParams["btypeid"].ToString(), 0, Context["StartDate"].ToString(), PageParams.GetValue<int>("includeYS"), PageParams.GetValue<int>("includeYF"));
            // When btypeid begins with "00001" the balance sign is flipped, so 250 becomes -250.
            // The unboxing cast works because GetBalanceValue returns a decimal.
            if (PageParams["btypeid"].ToString().Substring(0, 5) == "00001")
                Context["PreTotal"] = 0 - (decimal)Context["PreTotal"];
            // The data source keeps the whole parameter set so the pager can run its query later.
            Context["CheckAccountDataSource"] = new CheckAccountDataSource(PageParams);
            Context["enablePrint"] = UserLimit.WLFX_DY;
        }

        /// <summary>
        /// Calls FZGetCurrentTotal for one btype up to Enddate and returns its dTotal output. The
        /// account, product, employee and store filters are passed empty, and the call runs inside
        /// its own transaction that is committed before returning.
        /// </summary>
        [WebMethod]
        public decimal GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, int includeYS, int includeYF)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect", "btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    // dQty and dTotal are both declared as outputs, but only dTotal is read from
                    // the returned object.
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS", includeYS);
                    dbHelper.AddParameter("includeYF", includeYF);
                    IHashObject bo;
                    int result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out bo);
                    dbHelper.CommitTransaction();
                    return bo.GetValue<decimal>("dTotal");
                }
                catch
                {
                    throw;
                }

            }
        }

        /// <summary>
        /// Saves invoice amounts for a list of rows in one transaction. It returns 0 on success, -1
        /// when a row has a negative InvMoney and its redold is not "T", and -100 after rolling
        /// back on any exception.
        /// </summary>
        [WebMethod]
        public int SaveData(IList data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    foreach (IHashObject info in data)
                    {
                        // The check runs before that row's call, so the rollback also undoes rows
                        // already written. For example, InvMoney -5 with redold "F" returns -1.
                        if ((Convert.ToDecimal(info["InvMoney"]) < 0)&&info["redold"].ToString()!="T")
                        {
                            dbHelper.RollbackTransaction();
                            return -1;
                        }
   
                        dbHelper.AddParameter("nVchType", Convert.ToInt32(info["vchtype"]));
                        dbHelper.AddParameter("nVchCode", Convert.ToInt32(info["vchcode"]));
                        dbHelper.AddParameter("nDlyOrder", Convert.ToInt32(info["dlyorder"]));
                        // An empty InvMoney is sent as 0.
                        dbHelper.AddParameter("nInvoiceTotal", (info["InvMoney"].ToString() == "" ? 0 : Convert.ToDecimal(info["InvMoney"])));
                        dbHelper.AddParameter("szMemo", info["comment"].ToString());
                        // The invoice tag is 1 whenever dInvoiceTagDisplay has any text, and 0
                        // when it is empty.
                        dbHelper.AddParameter("nDlyndxInvoiceTag", (info["dInvoiceTagDisplay"].ToString() == "" ? 0 : 1));
                        dbHelper.AddParameter("Atypeid", info["atypeid"].ToString());
                        dbHelper.ExecuteNonQueryProcedure("FZWlDZSetInvoiceTotal");
                    }

                    dbHelper.CommitTransaction();
                    return 0;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -100;
                }
            }
        }
    }


    /// <summary>
    /// Pager data source for the page: DoQuery hands its DbHelper to CheckAccountDataSourceHelper
    /// together with the stored page parameters, and rAdd and rDec are the summed columns.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class CheckAccountDataSource : XWDbPagerDataSource
    {
        public CheckAccountDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            CheckAccountDataSourceHelper helper = new CheckAccountDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("rAdd");
            items.Add("rDec");
        }
    }
}
