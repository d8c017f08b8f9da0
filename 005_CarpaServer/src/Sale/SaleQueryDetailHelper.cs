/*
 * Runs the sales detail query procedure and reshapes its rows for display. DoQuery passes the
 * caller's parameters to Gp_QueryMx_Cqh and ignores the output parameters. It then hands the table
 * to FormatData, which fixes the sign of the amount columns by bill type and splits the signed
 * quantity into separate in and out columns.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Sale
{
    public class SaleQueryDetailHelper
    {
        private DbHelper dbHelper;
        public SaleQueryDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            IHashObject hashOut = new HashObject();
            DataTable dt = new DataTable();
            // The output-parameter hash is discarded; only the result table is used.
            dt = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Gp_QueryMx_Cqh", queryParams, out hashOut);
            return FormatData(dt);
        }
        private DataTable FormatData(DataTable table)
        {
            // outqty and inqty are typed decimal, and the other four added columns use the default
            // column type.
            table.Columns.Add("outqty",typeof(decimal));
            table.Columns.Add("inqty",typeof(decimal));
            table.Columns.Add("ninqty");
            table.Columns.Add("noutqty");
            table.Columns.Add("finqty");
            table.Columns.Add("foutqty");
            foreach (DataRow row in table.Rows)
            {
                //total列
                if (row["billtype"].ToString() == "45")
                {
                    // Bill type 45 always shows negative amounts. For example, a total of 12.5 or
                    // -12.5 both become -12.5 before FormatNumberZero with 2 decimals.
                    row["total"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(row["total"])), 2);
                    row["ntotal"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(row["ntotal"])), 2);
                }
                else if (row["billtype"].ToString() == "160")
                {
                    // Bill type 160 flips the sign: 30 becomes -30 and -30 becomes 30. Zero counts
                    // as non-negative.
                    if (Convert.ToDecimal(row["total"]) >= 0)
                    {
                        row["total"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(row["total"])), 2);
                        row["ntotal"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(row["ntotal"])), 2);
                    }
                    else
                    {
                        row["total"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["total"])), 2);
                        row["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["ntotal"])), 2);
                    }
                }
                else
                {
                    // Every other bill type shows the absolute value of total and ntotal.
                    row["total"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["total"])), 2);
                    row["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(row["ntotal"])), 2);
                }
                //qty列
                if (Convert.ToDecimal(row["qty"]) > 0)
                {
                    // A positive qty marks an inbound row and fills only the in columns. Zero and
                    // negative qty fill the out columns.
                    row["outqty"] = DBNull.Value;
                    row["noutqty"] = DBNull.Value;
                    row["foutqty"] = DBNull.Value;
                    //转进仓
                    row["inqty"] = Math.Abs(Convert.ToDecimal(row["qty"]));
                    // ninqty divides the quantity by the row's rate, using 1 when rate is DBNull.
                    // For example, qty 24 with rate 12 gives 2.
                    row["ninqty"] = Math.Abs(Convert.ToDecimal(row["qty"])) / Convert.ToDecimal(row["rate"] is DBNull ? 1 : row["rate"]);
                    row["finqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
                else
                {
                    row["finqty"] = DBNull.Value;
                    row["inqty"] = DBNull.Value;
                    row["ninqty"] = DBNull.Value;
                    row["outqty"] = Math.Abs(Convert.ToDecimal(row["qty"]));
                    // The same rate rule applies on the out side: qty -36 with rate 12 gives
                    // outqty 36 and noutqty 3.
                    row["noutqty"] = Math.Abs(Convert.ToDecimal(row["qty"])) / Convert.ToDecimal(row["rate"] is DBNull ? 1 : row["rate"]);
                    row["foutqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
            }
            return table;
        }
    }
}
