/*
 * Builds the consignment reconciliation detail page. The service fills an info object with
 * startdate and enddate (defaulted when missing) and btypeid, plus a print permission flag and a
 * deferred data source. When the pager queries, the helper passes the raw page parameters to
 * FZGetMarketCheckDebtBillDetail and returns its table unchanged. The pager sums the Total,
 * DeductTotal and YSHkMoney columns. A web method returns a balance from FZGetCurrentTotal as a
 * double.
 */
using System;
using CarpaServer;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    /// <summary>
    /// 代销对账明细单据
    /// </summary>
    public class MarketCheckDebtDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "代销对账--明细单据";

            IHashObject info = new HashObject();

            // These defaults apply only to the displayed info. The data source reads PageParams
            // directly, so the query needs startdate and enddate to be present there.
            info["startdate"] = PageParams.Keys.Contains("startdate") 
                ? PageParams["startdate"].ToString()
                : AppUtils.CheckMonthProcDate();

            info["enddate"] = PageParams.Keys.Contains("enddate") 
                ? PageParams["enddate"].ToString()
                : AppUtils.GetCruDate();

            // btypeid is copied as the raw object, without converting it to a string.
            info["btypeid"] = PageParams["btypeid"];

            Context["info"] = info;

            // Printing is enabled from the user's permission flag.
            Context["isEnabled"] = UserLimit.DXDZ_DY;

            Context["MarketCheckDebtDetailDataSource"] = new MarketCheckDebtDetailDataSource(PageParams);
        }
        /// <summary>
        /// Uses the same FZGetCurrentTotal call as the other balance lookups, but without
        /// includeYS/includeYF and without opening a transaction. dTotal is converted to double.
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public double GetBalanceValue(string szBranchid
            , string szBtypeid
            , int lCount
            , string Enddate)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("szSelect", "btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    IHashObject outPars = new HashObject();
                    // The procedure's return value is not used; only dTotal is read.
                    int count = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out outPars);
                    return Convert.ToDouble(outPars["dTotal"]);
                }
                catch
                {
                    throw;
                }
            }
        }
    }



    #region MarketCheckDebtDetailDataSource

    [Serializable]
    [DelayQuery]
    public class MarketCheckDebtDetailDataSource : XWDbPagerDataSource
    {
        public MarketCheckDebtDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable
            DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            MarketCheckDebtDetailDataSourceHelper helper = new MarketCheckDebtDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Sets which columns the pager totals in its summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("Total");
            items.Add("DeductTotal");
            items.Add("YSHkMoney");
        }
    }

    public class MarketCheckDebtDetailDataSourceHelper
    {
        private Galbenia.Web.Script.DbHelper dbHelper;

        public MarketCheckDebtDetailDataSourceHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {


            // Every key read here (startdate, enddate, btypeid, branchid, ifshowred) must be in
            // PageParams. ifshowred is passed as BillState unconverted, and OperatorId is sent as
            // a string.
            dbHelper.AddParameter("szBeginDate", queryParams["startdate"].ToString());
            dbHelper.AddParameter("szEndDate", queryParams["enddate"].ToString());
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("szBtypeId",  queryParams["btypeid"].ToString());
            dbHelper.AddParameter("Branchid", queryParams["branchid"].ToString());
            dbHelper.AddParameter("BillState", queryParams["ifshowred"]);



            DataTable result= dbHelper.ExecuteProcedure
                ("FZGetMarketCheckDebtBillDetail" );

            return result;

        }
    }

    #endregion

}
