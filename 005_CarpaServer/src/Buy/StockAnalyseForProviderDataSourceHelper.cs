/*
 * Runs the FZGBuy procedure from the page parameters. It then adds a JHBZ column giving each row's
 * share of the total quantity, in percent.
 */
using System;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using System.Data;
using Galbenia.Web;
using CarpaServer.vch;
namespace CarpaServer.Buy
{
    public class StockAnalyseForProviderDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockAnalyseForProviderDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // An empty btypeid becomes '00000' in the shared hash, and PriceMode is always bound
            // empty.
            if (queryParams["btypeid"].ToString() == "")
            {
                queryParams["btypeid"] = "00000";
            }
            queryParams["PriceMode"] = "";
            dbHelper.AddParameter("Ptypeid", queryParams["ptypeid"]);
            dbHelper.AddParameter("Btypeid", queryParams["btypeid"]);
            dbHelper.AddParameter("szStartDate", queryParams["StartDate"]);
            dbHelper.AddParameter("szEnddate", queryParams["Enddate"]);
            dbHelper.AddParameter("ifStop", queryParams["DisplayStoped"]);
            dbHelper.AddParameter("PriceMode", queryParams["PriceMode"]);
            dbHelper.AddParameter("SzEtypeid", queryParams["etypeid"]);
            dbHelper.AddParameter("pricetype", queryParams["pricetype"]);
            dbHelper.AddParameter("szBranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("OpId3", queryParams["Opid3"]);
            DataTable table = dbHelper.ExecuteProcedure("FZGBuy");
            decimal dQty = 0;
            table.Columns.Add("JHBZ", typeof (decimal));
            foreach (DataRow row in table.Rows)
            {
                // A blank qty, including DBNull, whose ToString is empty, is set to 0 so that both
                // passes can convert it.
                if(row["qty"].ToString()=="") row["qty"]=0;
                dQty = dQty + Convert.ToDecimal(row["qty"]);
            }
            // This pass needs the full total from the first pass. For example, qty 30, 10 and
            // blank give a total of 40 and JHBZ values of 75, 25 and 0, rounded to two places. A
            // zero total gives every row 0 instead of dividing by zero.
            foreach (DataRow row in table.Rows)
            {
                row["JHBZ"] = (dQty == 0 ? 0 : NumberUtils.Round(Convert.ToDecimal(row["qty"]) / dQty * 100, 2));
            }
            return table;
        }
    }
}
