/*
 * Runs the per-item purchase detail procedure and splits its signed quantities into separate in
 * and out columns. DoQuery calls Web_QueryPtypeItemSaleBuyDetail through AppUtilsFunction and
 * discards the output parameters. It then passes the table to FormatData, which adds six decimal
 * columns and fills only one side of each row.
 */
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using System;
using CarpaServer;
using CarpaServer.Common;
using CarpaServer.Service;
namespace CarpaServer.Buy
{
    public class PtypeItemBuyDetailHelper
    {
        Galbenia.Web.Script.DbHelper dbHelper;
        public PtypeItemBuyDetailHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            IHashObject outputparams = new HashObject();
            DataTable dt = new DataTable();
            dt = CarpaServer.AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_QueryPtypeItemSaleBuyDetail", queryParams,out outputparams);
            return FormatData(dt);
        }

        private DataTable FormatData(DataTable table)
        {
            // The columns are added to the procedure's own table, and Columns.Add throws if a
            // column with one of these names already exists.
            table.Columns.Add("outqty", typeof(decimal));
            table.Columns.Add("inqty", typeof(decimal));
            table.Columns.Add("noutqty", typeof(decimal));
            table.Columns.Add("ninqty", typeof(decimal));
            table.Columns.Add("foutqty", typeof(decimal));
            table.Columns.Add("finqty", typeof(decimal));

            foreach(DataRow row in table.Rows)
            {
                // A positive qty counts as inbound; zero or negative counts as outbound. The other
                // side is set to DBNull, so a summary adds only the filled side, and a null rate
                // counts as 1. For qty -6, rate 3 and nqty -6 this gives outqty 6, noutqty 2 and
                // foutqty 6.
                if (Convert.ToDecimal(row["qty"])>0)
                {
                    row["outqty"]=DBNull.Value;
                    row["noutqty"] = DBNull.Value;
                    row["foutqty"] = DBNull.Value;

                    row["inqty"] = Math.Abs(Convert.ToDecimal(row["qty"]));
                    row["ninqty"] = Math.Abs(Convert.ToDecimal(row["qty"]))/Convert.ToDecimal(row["rate"] is DBNull ? 1: row["rate"]);
                    row["finqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
                else
                {
                    row["finqty"] = DBNull.Value;
                    row["inqty"] = DBNull.Value;
                    row["ninqty"] = DBNull.Value;

                    row["outqty"] = Math.Abs(Convert.ToDecimal(row["qty"])); 
                    row["noutqty"] = Math.Abs(Convert.ToDecimal(row["qty"])) / Convert.ToDecimal(row["rate"] is DBNull ? 1 : row["rate"]); 
                    row["foutqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
            }
            return table;
        }
    }

}
