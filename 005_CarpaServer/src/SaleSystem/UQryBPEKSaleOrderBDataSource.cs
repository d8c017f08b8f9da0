/*
 * Fetches summary rows from the FN_FZPHBGetPBEK procedure in mode "B" and adds per-row margin and
 * share columns to them. The data source blanks its filter keys when it is built. On each query it
 * hands those parameters to the helper, which adds them to the shared dbHelper, runs the procedure
 * and passes the result through FormatData before returning it. AddSummaryItems names the columns
 * to be totalled, including mltotal, which exists only after FormatData has added it.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using Galbenia.Common;

namespace CarpaServer.SaleSystem
{
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class UQryBPEKSaleOrderBDataSource : XWDbPagerDataSource
    {
        public UQryBPEKSaleOrderBDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Keeps the caller's parameter object and then sets six keys in it to empty strings,
            // so the query starts with empty ptypeid, btypeid, etypeid, ktypeid, startdate and
            // enddate; ctypeid is not reset and keeps the page's value.
            this.queryParams = pageParams;
            this.queryParams["ptypeid"] = "";
            this.queryParams["btypeid"] = "";
            this.queryParams["etypeid"] = "";
            this.queryParams["ktypeid"] = "";
            this.queryParams["startdate"] = "";
            this.queryParams["enddate"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UQryBPEKSaleOrderBDataSourceHelper helper = new UQryBPEKSaleOrderBDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        /// <summary>
        /// mltotal is not read from the procedure result; this summary can find it only because
        /// FormatData adds that column before the table is returned.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("mltotal");
            items.Add("Tax_Total");
        }

    }

    public class UQryBPEKSaleOrderBDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryBPEKSaleOrderBDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // Every parameter is added to the shared dbHelper before ExecuteProcedure runs.
            // ctypeid is sent as @BranchId, and a null btypeid is sent as an empty string.
            dbHelper.AddParameter("@cMode", "B");
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"] == null ? "" : queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            DataTable dtMain = new DataTable();
            
            dtMain = dbHelper.ExecuteProcedure("FN_FZPHBGetPBEK");

            return FormatData(dtMain);
        }

        /// <summary>
        /// Two passes are needed because each row's shares divide by grand totals. The first pass
        /// sums total and CostTotal over all rows, and the second writes mltotal, xsbz and mlbz.
        /// Example: rows with total/CostTotal of 200/150 and 300/250 give grand totals of 500/400.
        /// Both rows get mltotal 50, xsbz becomes 40 and 60, and mlbz is 50 for each. A DBNull in
        /// total or CostTotal makes Convert.ToDecimal throw.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {

            // In the code this holds only the current row's margin and is overwritten on each pass
            // of the second loop.
            decimal mltotal = new decimal(0);//每汇总毛利之和
            decimal total = new decimal(0);//计算销售总额
            decimal costtotal = new decimal(0);//计算成本总额
            // Columns.Add throws if the procedure result already has a column with one of these
            // names.
            table.Columns.Add("mltotal", typeof(decimal));
            table.Columns.Add("xsbz", typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            foreach (DataRow dr in table.Rows)
            {
                total += Convert.ToDecimal(dr["total"]);
                costtotal += Convert.ToDecimal(dr["CostTotal"]);
            }
            foreach (DataRow dr in table.Rows)
            {
                mltotal = Convert.ToDecimal(dr["total"]) - Convert.ToDecimal(dr["CostTotal"]);
                dr["mltotal"] = mltotal;
                //销售比重=单头销售总额/总销售总额 
                if (total == new decimal(0))
                {
                    dr["xsbz"] = DBNull.Value;
                }
                else
                {
                    dr["xsbz"] = NumberUtils.Round(Convert.ToDecimal(dr["total"]) / total * 100,2);
                }

                //毛利比重=单头毛利/总销售毛利
                if (total - costtotal == new decimal(0))
                {
                    dr["mlbz"] = DBNull.Value;
                }
                else
                {
                    dr["mlbz"] = NumberUtils.Round(mltotal/(total-costtotal) * 100,2);
                }
            }
            return table;
        }
    }
}
