/*
 * Runs FZSalabilityAndUnsalableDetailFL with the same kind of inputs as the list source.
 * FormatData then adds the xsbz percentage column and filters rows against salePercent. The ratio
 * and filter rules match the list source, so for a given ListValue, mode and salePercent both
 * views keep rows by the same rule.
 */
namespace CarpaServer.SaleSystem
{
    using System;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System.Data.SqlClient;
    
    using System.Data;
    using System.Globalization;

    [Serializable]
    public class UQryUnsalableGoodsCSMXSource : XWDbPagerDataSource
    {
        public UQryUnsalableGoodsCSMXSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            decimal precent = 0;
            // The percentage sent to the procedure is salePercent when mode is absent, PS or PU,
            // and 0 for any other mode. For example, mode PU with salePercent 20 sends 20, while
            // mode X sends 0.
            if (this.queryParams["mode"] == null)
            {
                precent = Convert.ToDecimal(this.queryParams["salePercent"].ToString());
            }
            else
            {
                if (this.queryParams["mode"].ToString() == "PS")
                {
                    precent = Convert.ToDecimal(this.queryParams["salePercent"].ToString());
                }
                if (this.queryParams["mode"].ToString() == "PU")
                {
                    precent = Convert.ToDecimal(this.queryParams["salePercent"].ToString());
                }
            }
            
            //添加 输入参数
            dbHelper.AddParameter("@KtypeId", this.queryParams["ktypeid"]);
            dbHelper.AddParameter("@BranchId", this.queryParams["ctypeid"]);
            dbHelper.AddParameter("@ConfigMode", this.queryParams["ListValue"]);
            dbHelper.AddParameter("@ConfigPrecent", precent);
            dbHelper.AddParameter("@cDisP", 100);
            dbHelper.AddParameter("@StartDate", this.queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", this.queryParams["enddate"]);
            dbHelper.AddParameter("@IsIncludeWT", "0");
            dbHelper.AddParameter("@vermen", "0");
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

        // The operator id comes from the signed-in user, not from the parameters.
        DataTable table = dbHelper.ExecuteProcedure("FZSalabilityAndUnsalableDetailFL");
            return FormatData(table, this.queryParams);
        }

        /// <summary>
        /// Adds xsbz to the procedure's table and fills it for each row. It returns a new table
        /// with only the rows that pass the percentage filter, and the added column also stays on
        /// the input table.
        /// </summary>
        private DataTable FormatData(DataTable table, IHashObject pageParams)
        {
            decimal saleResult = new decimal(0);
            // 增加销售比重
            table.Columns.Add("xsbz", typeof(decimal));

            foreach (DataRow row in table.Rows)
            {
                // ListValue is read for each row and picks the base. B divides by inStockQty, E by
                // inistockqty plus inStockQty, N by NowStockQty and O by otherstockqty. A zero
                // base yields 0, a negative ratio is clamped to 0, and any other ListValue leaves
                // xsbz null.
                switch (this.queryParams["ListValue"].ToString())
                {
                    case "B":
                        if (Convert.ToDecimal(row["inStockQty"]) == 0)
                        {
                            row["xsbz"] = 0;
                            continue;
                        }
                        // Example: outStockQty 45 over inStockQty 90 gives 50.
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["inStockQty"]) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["inStockQty"]) * 100);
                        row["xsbz"] = saleResult;
                        continue;
                    case "E":
                        if (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"]) == 0)
                        {
                            row["xsbz"] = 0;
                            continue;
                        }
                        // Example: inistockqty 10 and inStockQty 15 give a base of 25, so
                        // outStockQty 5 gives 20.
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"])) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / (Convert.ToDecimal(row["inistockqty"]) + Convert.ToDecimal(row["inStockQty"])) * 100);
                        row["xsbz"] = saleResult;
                        continue;
                    case "N":
                        if (Convert.ToDecimal(row["NowStockQty"]) == 0)
                        {
                            row["xsbz"] = 0;
                            continue;
                        }
                        // Example: outStockQty 12 over NowStockQty 48 gives 25. The break below
                        // ends only the switch, so the loop goes on as with continue.
                        saleResult = Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["NowStockQty"]) * 100 < 0 ? 0 : (Convert.ToDecimal(row["outStockQty"]) / Convert.ToDecimal(row["NowStockQty"]) * 100);
                        row["xsbz"] = saleResult;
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
            // salePercent is parsed again here whatever the mode, so it must be numeric even when
            // 0 was sent to the procedure. Invariant formatting keeps the dot separator that the
            // filter expression expects.
            string percentText = Convert.ToDecimal(this.queryParams["salePercent"].ToString()).ToString(CultureInfo.InvariantCulture);
            // An absent mode or PS keeps rows at or above the percentage. Every other mode, PU
            // included, keeps rows at or below it, so a row equal to the percentage passes either
            // way.
            if (this.queryParams["mode"] == null)
            {
                fillter = "xsbz >= " + percentText + " ";
            }
            else
            {
                if (this.queryParams["mode"].ToString() == "PS")
                {
                    fillter = "xsbz >= " + percentText + " ";
                }
                else
                {
                    fillter = "xsbz <= " + percentText + " ";
                }
            }
            view.RowFilter = fillter;
            return view.ToTable();
        }
    }
}
