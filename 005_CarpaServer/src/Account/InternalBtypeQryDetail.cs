/*
 * Serves a paged detail query between two branch ids over a date range, adding a running balance
 * to each row. The page service stores the page parameters in a
 * QueryInternalBtypeQryDetailDataSource in the context, and the pager later calls DoQuery with its
 * own DbHelper. DoQuery hands those parameters to QueryInternalBtypeQryDetailDataHelper, which
 * runs a stored procedure and appends a 'yue' column accumulated from an opening figure.
 * GetBeforeTotal computes an opening total from the same branch and date parameters. The detail
 * query does not call it; it reads its opening figure from the 'beforetotal' query parameter
 * instead.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [Serializable]
    [DelayQuery]
    public class QueryInternalBtypeQryDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The connection string comes from the current user, and the page parameters are kept as
        /// the query parameters that DoQuery later passes to the helper.
        /// </summary>
        public QueryInternalBtypeQryDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            base.queryParams = pageParams;
        }

        /// <summary>
        /// Delegates the work to the helper, reusing the DbHelper supplied by the pager so the
        /// procedure runs on the pager's connection.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            QueryInternalBtypeQryDetailDataHelper helper = new QueryInternalBtypeQryDetailDataHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Only the two movement columns are summarised; the computed 'yue' balance is not listed.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("increase");
            items.Add("decrease");
        }
    }

    public class QueryInternalBtypeQryDetailDataHelper
    {
        private DbHelper dbhelper;

        public QueryInternalBtypeQryDetailDataHelper(DbHelper dbhelper)
        {
            this.dbhelper = dbhelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
           
            // Convert.ToDecimal turns a null value into 0, so a missing opening figure starts the
            // balance at zero.
            decimal beforetotal = Convert.ToDecimal(queryParams["beforetotal"]);
            this.dbhelper.AddParameter("branchid", queryParams["branchid"]);
            this.dbhelper.AddParameter("branchid2", queryParams["branchid2"]);
            
            this.dbhelper.AddParameter("startdate", queryParams["startdate"]);
            this.dbhelper.AddParameter("enddate", queryParams["enddate"]);
            this.dbhelper.AddParameter("redword", queryParams["redword"]);
            decimal yuesum;

            // The procedure receives the five parameters added above on this same DbHelper, so
            // they must be added before this call.
            DataTable table = dbhelper.ExecuteProcedure("InternalBtypeQryDetail");
            // 'yue' is not returned by the procedure; it is added here and filled row by row in
            // the order the procedure returns the rows.
            table.Columns.Add("yue", typeof(decimal));
            // Each balance is the previous balance plus this row's increase minus its decrease.
            // Example: beforetotal 100, row 0 has increase 50 and decrease 20, giving 130; row 1
            // has increase 0 and decrease 30, giving 100. A DBNull in increase or decrease makes
            // Convert.ToDecimal throw.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (i == 0)
                {
                    table.Rows[0]["yue"] = beforetotal + Convert.ToDecimal(table.Rows[0]["increase"]) - Convert.ToDecimal(table.Rows[0]["decrease"]) ;
                }
                else
                {
                    yuesum = Convert.ToDecimal(table.Rows[i-1]["yue"]);
                    table.Rows[i]["yue"] = yuesum + Convert.ToDecimal(table.Rows[i]["increase"]) - Convert.ToDecimal(table.Rows[i]["decrease"]);
                }
            }
            return table;
        }

        /// <summary>
        /// Keeps only the rows whose RedOld is not 'T' and returns them as a new table built from
        /// the filtered default view.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }

    }

    public class InternalBtypeQryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["data"] = null;
            // Default date range for the page: startdate comes from AppUtils.CheckMonthProcDate
            // and enddate from AppUtils.GetCruDate.
            Context["startdate"] = AppUtils.CheckMonthProcDate();
            Context["enddate"] = AppUtils.GetCruDate();
            // The data source captures PageParams here, once, when the page is initialized.
            Context["detaildatasource"] = new QueryInternalBtypeQryDetailDataSource(PageParams);
            Context["databc"] = PageParams["branchid"];
            Context["enablePrint"] = UserLimit.NBWLCX_DY;//控制是否能打印
        }

        /// <summary>
        /// 获取期初数
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public decimal GetBeforeTotal(IHashObject queryParams)
        {
           
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Uses the same branch and date parameters as the detail query but no 'redword'.
                helper.AddParameter("branchid", queryParams["branchid"]);
                helper.AddParameter("branchid2", queryParams["branchid2"]);
                helper.AddParameter("startdate", queryParams["startdate"]);
                helper.AddParameter("enddate", queryParams["enddate"]);
                decimal begintotal;

                
                DataTable table = helper.ExecuteProcedure("GetBeforeTotalForInternalQry");
                // An empty result gives an opening total of 0 instead of an error.
                if (table.Rows.Count <= 0)
                    begintotal = 0;
                else
                    begintotal = Convert.ToDecimal(table.Rows[0]["begintotal"]);
                return begintotal;
            }
        }

        /// <summary>
        /// 获得数量小数位 数
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int GetTotalDigits()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Reads the configured number of digits for the 'total' type from numberconfig.
                int count = dbHelper.ExecuteIntSQL("SELECT digits FROM dbo.numberconfig WHERE typename='total' ");
                return count;
            }
        }


    }
}
