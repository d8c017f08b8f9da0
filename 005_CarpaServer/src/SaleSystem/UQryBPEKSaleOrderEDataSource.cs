/*
 * Follows the same flow as the mode "B" source but sends mode "E" to FN_FZPHBGetPBEK. Before
 * computing the margin and share columns, FormatData drops a leading row whose etypeid is "00000".
 * The data source blanks its filter keys, delegates each query to the helper and lists the columns
 * to total, which here also include ZQTotal.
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
    public class UQryBPEKSaleOrderEDataSource : XWDbPagerDataSource
    {
        public UQryBPEKSaleOrderEDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // Stores the caller's parameter object and resets six filter keys in it to empty
            // strings; ctypeid keeps whatever value the page passed.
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
            UQryBPEKSaleOrderEDataSourceHelper helper = new UQryBPEKSaleOrderEDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
        /// <summary>
        /// mltotal only exists because FormatData adds it. ZQTotal is the one summary column this
        /// source has that the mode "B" source does not.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("BeginDiscountTotal");
            items.Add("Total");
            items.Add("SaleDiscountTotal");
            items.Add("TaxTotal");
            items.Add("CostTotal");
            items.Add("ZQTotal");
            items.Add("Tax_Total");
            items.Add("mltotal");
        }

    }

    public class UQryBPEKSaleOrderEDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryBPEKSaleOrderEDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // The null-to-empty guard here is on etypeid rather than btypeid. ctypeid is sent as
            // @BranchId, and @ifjs and @PriceMode are fixed values.
            dbHelper.AddParameter("@cMode", "E");
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"] == null ? "" : queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@PriceMode", "");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            System.Data.DataTable dtMain = new System.Data.DataTable();

            dtMain = dbHelper.ExecuteProcedure("FN_FZPHBGetPBEK");

            return FormatData(dtMain);
        }

        private DataTable FormatData(DataTable table)
        {
            // Only the first row is checked, so a "00000" row anywhere else stays in the table.
            // Removing it before the totals loop keeps it out of the grand totals and therefore
            // out of every share.
            if (table != null && table.Rows.Count > 0)
            {
                if (table.Rows[0]["etypeid"].ToString().Equals("00000"))
                {
                    table.Rows.RemoveAt(0);
                }
            }
            // This holds only the current row's margin and is replaced on each pass of the second
            // loop.
            decimal mltotal = new decimal(0);//每汇总毛利之和
            decimal total = new decimal(0);//计算销售总额
            decimal costtotal = new decimal(0);//计算成本总额
            // These columns are added after the removal, and Columns.Add throws if the result
            // already carries any of these names.
            table.Columns.Add("mltotal",typeof(decimal));
            table.Columns.Add("xsbz",typeof(decimal));
            table.Columns.Add("mlbz", typeof(decimal));
            // Example: remaining rows with total/CostTotal of 100/60 and 300/240 give grand totals
            // of 400/300. The first row gets xsbz 25 and mlbz 40, and the second gets xsbz 75 and
            // mlbz 60.
            foreach (DataRow dr in table.Rows)
            {
		        total+=Convert.ToDecimal(dr["total"]);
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
                    dr["xsbz"] = NumberUtils.Round(Convert.ToDecimal(dr["total"]) / total*100,2);
                }
                
                //毛利比重=单头毛利/总销售毛利
                if (total-costtotal == new decimal(0))
                {
                    dr["mlbz"] = DBNull.Value;
                }
                else
                {
                    dr["mlbz"] = NumberUtils.Round(mltotal / (total - costtotal) * 100, 2);
                }
            }
            return table;
                
        }
    }
}
