/*
 * Builds a running-balance statement for one btypeid within one branch (ctypeid) over a date
 * range. The service puts the page parameters into the page context, together with an opening
 * balance as of StartDate that it reads from the stored procedure FZGetCurrentTotal. At query time
 * the data source passes the pager's DbHelper to the helper. The helper runs FZWLDZ, can drop
 * red-word rows, and turns each row's total into an increase (rAdd), a decrease (rDec) and a
 * running balance (rBalance), starting from the same opening balance. The service and the helper
 * each make their own balance call, each with its own DbHelper and transaction.
 */
using System;
using System.Web;
using CarpaServer;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Account
{
    public class CheckAccountTotalService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "往来对账";

            // StartDate and Enddate fall back to AppUtils defaults only when the key is absent;
            // the helper reads these same keys, "Enddate" included. ctypeid, cfullname, btypeid
            // and bfullname are read without a check, so they must be present.
            Context["StartDate"] = PageParams.Keys.Contains("StartDate") ? PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate();
            Context["Enddate"] = PageParams.Keys.Contains("Enddate") ? PageParams["Enddate"].ToString() : AppUtils.GetCruDate();
            Context["ctypeid"] = PageParams["ctypeid"].ToString();
            Context["cfullname"] = PageParams["cfullname"].ToString();
            Context["btypeid"] = PageParams["btypeid"].ToString();
            Context["bfullname"] = PageParams["bfullname"].ToString();

            // The opening balance uses StartDate as the procedure's end date, so it covers
            // everything before the statement period.
            Context["PreTotal"] = GetBalanceValue(PageParams["ctypeid"].ToString(), PageParams["btypeid"].ToString(), 0, Context["StartDate"].ToString(), 
                 PageParams.GetValue<int>("includeYS"),   PageParams.GetValue<int>("includeYF"));
            // Substring(0,5) needs a btypeid of at least five characters, otherwise it throws.
            // Only this displayed value changes sign; the helper starts its running balance from
            // the value the procedure returns.
            if (PageParams["btypeid"].ToString().Substring(0,5)=="00001")
                Context["PreTotal"] = (decimal)0 - (decimal)Context["PreTotal"];

            Context["CheckAccountTotalDataSource"] = new CheckAccountTotalDataSource(this.PageParams);

            // Printing is enabled from the user's permission flag.
            Context["enablePrint"] = UserLimit.WLFX_DY;
        }
        /// <summary>
        /// Calls FZGetCurrentTotal with szSelect "btype", blank atype/ptype/etype/ktype ids and the
        /// current user, then reads only the dTotal output. dQty is registered as an output too but
        /// is not returned.
        /// </summary>
        [WebMethod]
        public decimal GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate,int includeYS,int includeYF)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The commit follows the procedure call. If anything throws, the catch
                    // rethrows it and the using block disposes the helper without committing.
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect","btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid","");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS",includeYS);
                    dbHelper.AddParameter("includeYF",includeYF);
                    IHashObject outPars = new HashObject();
                    
                    // The procedure's return value is stored in count and not used. The result
                    // comes from the dTotal entry of outPars.
                    int count = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal",out outPars);
                    dbHelper.CommitTransaction();
                    return outPars.GetValue<decimal>("dTotal");
                }
                catch
                {
                    throw;
                }
            }
        }

    }


    /// <summary>
    /// The data source keeps the page parameters and runs nothing until the pager asks for data, at
    /// which point DoQuery is called.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class CheckAccountTotalDataSource : XWDbPagerDataSource
    {
        public CheckAccountTotalDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        /// <summary>
        /// A new helper is created for each query so that it works on the DbHelper the pager
        /// supplies.
        /// </summary>
        protected override DataTable
            DoQuery(DbHelper dbHelper)
        {

            CheckAccountTotalDataSourceHelper helper = new CheckAccountTotalDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// The pager's summary row adds up the derived rAdd and rDec columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("rAdd");
            items.Add("rDec");
        }
    }



    /// <summary>
    /// Shapes the FZWLDZ result into statement rows. It also opens a separate DbHelper for the
    /// opening balance.
    /// </summary>
    public class CheckAccountTotalDataSourceHelper
    {
        private DbHelper dbHelper;
        public CheckAccountTotalDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Returns a new table whose rows follow the procedure's order, each carrying rAdd, rDec
        /// and the running rBalance.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt;
            int includeYS = queryParams.GetValue<int>("includeYS");
            int includeYF = queryParams.GetValue<int>("includeYF");
            
            // The page keys are passed under the procedure's parameter names, with ctypeid sent as
            // BranchID. Flag and InvoiceTag are fixed values.
            dbHelper.AddParameter("szBtypeid",queryParams["btypeid"].ToString());
            dbHelper.AddParameter("StartDate", queryParams["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", queryParams["Enddate"].ToString());
            dbHelper.AddParameter("BranchID", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("InvoiceTag", "DoNotCare");
            dbHelper.AddParameter("Flag", "DZ");
            dbHelper.AddParameter("includeYS",includeYS);
            dbHelper.AddParameter("includeYF",includeYF);
            dt = dbHelper.ExecuteProcedure("FZWLDZ");

            // ShowRedWord must hold a boxed bool. When it is false, only rows with RedOLD = 'F'
            // are kept, and ToTable copies them into a new table.
            if (!(bool)queryParams["ShowRedWord"])
            {
                DataView dv = dt.DefaultView;
                dv.RowFilter = "RedOLD = 'F'";
                dt = dv.ToTable();
            }

            string commentDefault = "";

            // This computed column shows comment, or commentDefault when comment is empty.
            // commentDefault is placed inside single quotes in the expression.
            DataColumn dcommentDisplay = dt.Columns.Add("commentDisplay", typeof(String));
            dcommentDisplay.Expression = "IIF(comment='','" + commentDefault + "',comment)";

            // The three result columns are typed as String. The decimals assigned to them are
            // stored as text and later read back with Convert.ToDecimal.
            dt.Columns.Add("rAdd", typeof(String));
            dt.Columns.Add("rDec", typeof(String));
            dt.Columns.Add("rBalance", typeof(String));

            // Clone copies the schema, including the added columns, without any rows. Each source
            // row is copied into it so its derived values can be filled.
            DataTable newdt = dt.Clone();
            DataRow newDr;
            decimal total;
            string atypeid;
            
            int lCount = 0;
            // The running balance starts at the opening balance as of StartDate, fetched through a
            // separate DbHelper and transaction.
            decimal preBalance = GetBalanceValue(queryParams["ctypeid"].ToString(), queryParams["btypeid"].ToString(), lCount, queryParams["StartDate"].ToString(),
                     includeYS,includeYF);

            foreach (DataRow dr in dt.Rows)
            {

                lCount++;
                newDr = newdt.NewRow();
                // The new row takes all of the source row's values, and only the three derived
                // columns are then overwritten.
                newDr.ItemArray = dr.ItemArray;
                total = Convert.ToDecimal(dr["total"]);

                // For rows with a product name, the total changes sign unless vchtype is "28",
                // whatever the sign of qty.
                if (dr["pfullname"].ToString() != "")
                {
                    if (Convert.ToDecimal(dr["qty"]) < 0)
                    {
                        if (dr["vchtype"].ToString() != "28")
                            total = -total;
                    }

                    else
                    {
                        if (dr["vchtype"].ToString() != "28")
                            total = -total;
                    }
                }
                else
                {
                    // For rows without a product, atypeid decides: "0000100005" keeps its sign,
                    // "0000200001" is negated, and any other id is negated unless it starts with
                    // "00003". Substring needs at least five characters.
                    atypeid = dr["atypeid"].ToString();

                    if (atypeid == "0000100005")//盘点单
                    {
                    }
                    else if (atypeid == "0000200001")//退货应退
                    {
                        total = -total;
                    }
                    else
                    {
                        if (atypeid.Substring(0, 5) != "00003")
                            total = -total;

                    }
                }

                // Example: a signed total of 150 gives rAdd 150 and rDec 0; -40 gives rAdd 0 and
                // rDec 40; zero gives 0 and 0.
                if (total > 0)
                {
                    newDr["rAdd"] = total;
                    newDr["rDec"] = 0;
                }
                else
                {
                    newDr["rAdd"] = 0;
                    newDr["rDec"] = -total;
                }

                // Example: with an opening balance of 1000 and rows of +150 then -40, rBalance
                // becomes 1150, then 1110.
                preBalance = preBalance + Convert.ToDecimal(newDr["rAdd"]) - Convert.ToDecimal(newDr["rDec"]);
                newDr["rBalance"] = preBalance;
                newdt.Rows.Add(newDr);


            }
            
            // The table returned is the rebuilt one. The filtered dt serves only as the source.
            return newdt;
        }
        /// <summary>
        /// Same as CheckAccountTotalService.GetBalanceValue; it is repeated here because the helper
        /// runs outside the page service. Failures are passed on to the caller.
        /// </summary>
        public decimal GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate,int includeYS,int includeYF)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // This transaction runs on its own helper, not on the DbHelper the pager gave
                    // to DoQuery.
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect","btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid","");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS",includeYS);
                    dbHelper.AddParameter("includeYF",includeYF);
                    IHashObject outPars = new HashObject();
                    
                    int count = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal",out outPars);
                    dbHelper.CommitTransaction();
                    return outPars.GetValue<decimal>("dTotal");
                }
                catch
                {
                    throw;
                }
            }
        }

    }
    

}
