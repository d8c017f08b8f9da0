/*
 * Holds two report pieces. SaleListReportHelper calls the account bill detail procedure twice over
 * a shared parameter hash: with flag "00" to get an opening total, and with an empty flag to get
 * the rows. It then fills in a running balance column. The asset report page will not open while
 * any branch has not started its books. Its pager source sums the total column over short-typeid
 * rows for the footer.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Data.SqlClient;
using CarpaServer.Base;

namespace CarpaServer.Account
{
    public class SaleListReportHelper
    {
        private DbHelper dbHelper;
        public SaleListReportHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Reads the total output parameter after the procedure runs. It uses that value as the
        /// starting balance for FormatData and also returns it through totalOut.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams, out decimal totalOut)
        {
            decimal total = 0;
            
            DataTable table = new DataTable();
            queryParams["flag"] = "";
            queryParams.CheckSetValue("total", total);

            IHashObject output;
            table= AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_AtypeBillDetailQuery", queryParams,out output);
            totalOut = Convert.ToDecimal(output["total"]);
           
            return FormatData(table,totalOut);
        }

        /// <summary>
        /// Walks the rows in order, adding each lttotal to the running balance and storing the
        /// result in jetotal. For example, a start of 100 with lttotal values 20 and -5 gives
        /// jetotal 120, then 115. The table must already have both columns.
        /// </summary>
        private DataTable FormatData(DataTable table,decimal total00)
        {
            decimal jetotal = 0.00M;
            jetotal = jetotal + total00;
            foreach (DataRow dr in table.Rows)
            {
                jetotal = jetotal + Convert.ToDecimal(dr["lttotal"]);

                dr["jetotal"] = jetotal;
              
            }

            return table;
        }

        /// <summary>
        /// Writes flag "00" into the caller's hash, so a later DoQuery on the same hash depends on
        /// resetting flag, which it does.
        /// </summary>
        public static decimal GetTotal00(IHashObject queryParams)
        {
            decimal total = 0.00M;
            decimal total00 = 0.00M;
            queryParams["flag"] = "00";
            queryParams.CheckSetValue("total", total);
            IHashObject output;
            AppUtilsFunction.ExecuteOutputParameterProcedureAndReturnValue("Web_AtypeBillDetailQuery", queryParams,out output);
            total00 = Convert.ToDecimal(output["total"]);
          
            return total00;
        }
    }


    [NeedLogin]
    public class Js_BassetReportBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            if (AppUtils.IfExitNoStartStype())
            {
                throw new Exception("所有分支机构开账才能使用该报表！");
            }

            BaseUtils.InitPageRows(Context);

            // Uses the sfullname parameter when it is present and non-empty, falls back to 所辖分支机构
            // when it is present but empty, and uses the user's own branch name when it is absent.
            Context["sfullname"] = PageParams.ContainsKey("sfullname") ? string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : PageParams.GetValue<string>("sfullname") : UserInfo.SFullName;

            Context["list"] = new BassertPagerSource(PageParams);
        }
    }

    [Serializable]
    class BassertPagerSource : XWDbPagerDataSource
    {
        private decimal sumQty = 0;
        [NonSerialized]
        private DataTable table = null;

        public BassertPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            queryParams.CheckSetValue("szPeriod", "");
            queryParams.CheckSetValue("szFlag", "bassert");

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The sum is reset on every query so that repeated queries do not accumulate.
            sumQty = 0;
            table = BassertPageHelper.List(queryParams);

            foreach (DataRow row in table.Rows)
            {
                // Only rows whose typeid has fewer than nine characters count toward the sum, and
                // null totals are skipped.
                if (row["typeid"].ToString().Length < 9)
                {
                    if (row["total"] != DBNull.Value)
                    {
                        sumQty += Convert.ToDecimal(row["total"]);
                    }
                }
            }

            return table;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Both footer cells show the same sum.
            items.Add("total", sumQty);
            items.Add("total1", sumQty);
         }
    }

    [Serializable]
    class BassertPageHelper
    {
        public static DataTable List(IHashObject queryParams)
        {
            DataTable table = new DataTable();
            try
            {

                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    table = AppUtilsFunction.ExecuteProcedure ("Gp_qrDealinCircs_CarERP", queryParams);
                }

                return table;
            }
            catch (Exception)
            {

                BaseUtils.CheckError(true, " 资产负债表:retValue:{0}", "");
                return null;
            }
  
        }


    }
}
