/*
 * Runs FZGoodsSaleStat with positional arguments, filling the lPeriod, ktypeid and branchid slots
 * from the query, then adds an mlbz column to every returned row.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UQryYMDSaleReportStatForMonthDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQryYMDSaleReportStatForMonthDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            var libTable=new DataTable();
            // The argument order must match the procedure's parameters; the values not taken from
            // the query are fixed.
            libTable = dbHelper.ExecuteProcedure("FZGoodsSaleStat", "", "M", queryParams["lPeriod"], queryParams["ktypeid"], 1, queryParams["branchid"]);
            return FormatData(libTable);
            
        }

        /// <summary>
        /// 添加毛利%字段
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private DataTable FormatData(DataTable table)
        {
            // mlbz is MLTotal divided by (XSTotal minus CBTotal), times 100, and is not rounded.
            // XSTotal 1000, CBTotal 800 and MLTotal 50 give 50 / 200 * 100 = 25. A zero difference
            // gives DBNull.
            decimal xsTotal = 0;
            decimal mlTotal = 0;
            table.Columns.Add("mlbz",typeof(Decimal));
            foreach (DataRow row in table.Rows)
        	{
                xsTotal = Convert.ToDecimal(row["XSTotal"]) - Convert.ToDecimal(row["CBTotal"]);
                mlTotal = Convert.ToDecimal(row["MLTotal"]);
                if (xsTotal == 0)
                {
                    row["mlbz"] = DBNull.Value;
                }
                else
                {
                   row["mlbz"]=mlTotal/xsTotal*100;
                }
		    }
       return table;
       }
    }
}
