/*
 * Runs the FZSalabilityAndUnsalable procedure and turns its rows into a filtered table. FormatData
 * adds an xsbz column holding outgoing quantity as a percentage of a base quantity chosen by
 * ListValue. It then keeps only the rows on one side of salePercent, and mode decides which side,
 * so one source serves both directions.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;

    using System;
    using System.Data;
    using System.Globalization;

    [Serializable]
    [DelayQuery]
    public class UQryUnsalableGoodsSource : XWDbPagerDataSource
    {
        public UQryUnsalableGoodsSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            decimal precent = 0;
            // salePercent must be present and must parse as a decimal under the current culture,
            // or this throws before any query runs.
            precent = Convert.ToDecimal(this.queryParams["salePercent"].ToString());

            //添加 输入参数

            dbHelper.AddParameter("@KtypeId", this.queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", this.queryParams["ctypeid"]);
            dbHelper.AddParameter("@ConfigMode", this.queryParams["ListValue"]);
            dbHelper.AddParameter("@ConfigPrecent", precent);
            dbHelper.AddParameter("@cDisP", 100);
            dbHelper.AddParameter("@StartDate", this.queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", this.queryParams["enddate"]);
            dbHelper.AddParameter("@IsIncludeWT", 0);
            dbHelper.AddParameter("@vermen", 0);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            DataTable table = dbHelper.ExecuteProcedure("FZSalabilityAndUnsalable");
            return FormatData(table, this.queryParams);
        }

        /// <summary>
        /// Adds xsbz to the procedure's table, which changes that table in place, and fills it row
        /// by row. It returns a new table holding only the rows that pass the percentage filter.
        /// </summary>
        private DataTable FormatData(DataTable table, IHashObject pageParams)
        {
            decimal saleResult = new decimal(0);
            // 增加销售比重
            table.Columns.Add("xsbz", typeof(decimal));

            foreach (DataRow row in table.Rows)
            {
                // ListValue picks the base. B uses inStockQty, E uses inistockqty plus inStockQty,
                // N uses NowStockQty and O uses otherstockqty. A zero base gives 0 instead of
                // dividing by zero, and a negative ratio is clamped to 0. Any other ListValue
                // leaves xsbz null.
                switch (this.queryParams["ListValue"].ToString())
                {
                    case "B":
                        if (Convert.ToDecimal(row["inStockQty"])==0) {
                            row["xsbz"] = 0;
                            continue;
                        }
                        // Example: outStockQty 30 and inStockQty 120 give 30 / 120 * 100 = 25.
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["inStockQty"]) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["inStockQty"]) * 100);
                        row["xsbz"] = saleResult;
                        continue;
                    case "E":
                        if (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"]) == 0) {
                            row["xsbz"] = 0;
                            continue;
                        }
                        // Example: inistockqty 40 and inStockQty 60 make a base of 100, so
                        // outStockQty 30 gives 30.
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"])) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"])) * 100);
                        row["xsbz"] = saleResult;
                        continue;
                    case "N":
                        if (Convert.ToDecimal(row["NowStockQty"]) == 0)
                        {
                            row["xsbz"] = 0;
                            continue;
                        }
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["NowStockQty"]) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["NowStockQty"]) * 100);
                        row["xsbz"] = saleResult;
                        // Here break ends only the switch, so the loop moves on just as continue
                        // does in the cases above.
                        break;
                    case "O":
                        if (Convert.ToDecimal(row["otherstockqty"]) == 0)
                        {
                            row["xsbz"] = 0;
                            continue;
                        }
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["otherstockqty"]) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["otherstockqty"]) * 100);
                        row["xsbz"] = saleResult;
                        break;
                }
            }
            DataView view = new DataView(table);
            string fillter;
            // Formatting with the invariant culture keeps a dot as the decimal separator, so the
            // RowFilter expression parses the same under any server culture.
            string percentText = Convert.ToDecimal(this.queryParams["salePercent"].ToString()).ToString(CultureInfo.InvariantCulture);
            // No mode, or mode PS, keeps rows at or above the percentage, and any other mode keeps
            // rows at or below it. With salePercent 20, a row with xsbz 25 passes only the first
            // filter, and a row with xsbz exactly 20 passes both.
            if (this.queryParams["mode"] == null)
            {
                fillter = "xsbz >= " + percentText + " ";
            }
            else {
                if (this.queryParams["mode"].ToString()=="PS"){
                    fillter = "xsbz >= " + percentText + " ";
                }else{
                    fillter = "xsbz <= " + percentText + " ";
                }
            }
            
            view.RowFilter=fillter;
            return view.ToTable();
        }
    }
}
