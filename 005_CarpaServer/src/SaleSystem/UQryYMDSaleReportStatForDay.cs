/*
 * Builds a daily goods-sales statistics table. Initialize sets today as the start date in the page
 * context and creates the data source. The data source blanks startdate and ktypeid in the page
 * parameters it holds. DoQuery runs FZGoodsSaleStat with positional arguments. FormatData then
 * adds a mlbz percentage column, computed for each row from the margin and the sales-minus-cost
 * figure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Services;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    public class UQryYMDSaleReportStatForDayService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["startdate"] = AppUtils.GetCruDate();
            this.Context["UQryYMDSaleReportStatForDayDataSource"] = new UQryYMDSaleReportStatForDayDataSource(this.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UQryYMDSaleReportStatForDayDataSource : XWDbPagerDataSource
    {
        public UQryYMDSaleReportStatForDayDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["startdate"] = "";
            queryParams["ktypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryYMDSaleReportStatForDayDataSourceHelper helper = new UQryYMDSaleReportStatForDayDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class UQryYMDSaleReportStatForDayDataSourceHelper
    {
        DbHelper dbHelper;
        public UQryYMDSaleReportStatForDayDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable table = new DataTable();
            // The arguments are positional, so their order must match the procedure's parameters.
            // "D", 0 and 1 are fixed values.
            table = dbHelper.ExecuteProcedure("FZGoodsSaleStat", queryParams["startdate"], "D", 0, queryParams["ktypeid"], 1, queryParams["branchid"]);
            return FormatData(table);
        }

        private DataTable FormatData(DataTable table)
        {
            decimal XSTotal = 0;
   
            decimal MLTotal = 0;
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow dr in table.Rows)
            {
                // Despite its name, XSTotal holds sales minus cost for the current row, and this
                // value is used as the divisor.
                XSTotal = Convert.ToDecimal(dr["XSTotal"]) - Convert.ToDecimal(dr["CBTotal"]);
                MLTotal = Convert.ToDecimal(dr["MLTotal"]);
                // A zero divisor leaves mlbz null instead of dividing by zero.
                if (XSTotal == 0)
                {
                    dr["mlbz"] = System.DBNull.Value;
                }
                else
                {
                    // For example, XSTotal 500, CBTotal 300 and MLTotal 50 give 50 / 200 * 100 =
                    // 25.
                    dr["mlbz"] = MLTotal / XSTotal * 100;
                }
            }
            return table;
        }
    }
}
