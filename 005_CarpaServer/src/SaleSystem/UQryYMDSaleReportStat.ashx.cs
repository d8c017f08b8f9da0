/*
 * Serves a sales statistics grid. Initialize registers UQryYMDSaleReportStatDataSource over
 * PageParams, and its constructor forces ktypeid and ifqtyzero to fixed values. The helper runs
 * FZGoodsSaleStat with fixed positional arguments plus ktypeid and branchid. FormatData then adds
 * an mlbz percentage column to each row.
 */
using System;
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
    public class UQryYMDSaleReportStatService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["UQryYMDSaleReportStatDataSource"] = new UQryYMDSaleReportStatDataSource(this.PageParams);
        }
    }

    [Serializable]
    [DelayQuery]
    public class UQryYMDSaleReportStatDataSource : XWDbPagerDataSource
    {
        public UQryYMDSaleReportStatDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // These writes overwrite any incoming values in the shared PageParams object, so a
            // caller's ktypeid never reaches the procedure.
            queryParams["ktypeid"] = "";
            queryParams["ifqtyzero"] = false;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryYMDSaleReportStatDataSourceHelper helper = new UQryYMDSaleReportStatDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class UQryYMDSaleReportStatDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryYMDSaleReportStatDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            DataTable dt = new DataTable();
            dt = dbHelper.ExecuteProcedure("FZGoodsSaleStat", new object[] { "", "Y", 0, queryParams["ktypeid"], 1,queryParams["branchid"] });
            return FormatData(dt);
        }

        /// <summary>
        /// Despite its name, xsbz holds XSTotal minus CBTotal and mlbz holds MLTotal. The new mlbz
        /// column is MLTotal divided by that difference, times 100, with no rounding. Example:
        /// XSTotal 500, CBTotal 350 and MLTotal 120 give 120 / 150 * 100 = 80. A zero difference
        /// stores DBNull.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            decimal xsbz = 0;
            decimal mlbz = 0;

            table.Columns.Add("mlbz", typeof(Decimal));

            foreach (DataRow dr in table.Rows)
            {
                xsbz = Convert.ToDecimal(dr["XSTotal"]) - Convert.ToDecimal(dr["CBTotal"]);
                mlbz = Convert.ToDecimal(dr["MLTotal"]);
                if (xsbz == 0)
                {
                    dr["mlbz"] = System.DBNull.Value;
                }
                else
                {
                    dr["mlbz"] = mlbz / xsbz * 100;
                }

 
            }
            return table;
        }
    }
}
