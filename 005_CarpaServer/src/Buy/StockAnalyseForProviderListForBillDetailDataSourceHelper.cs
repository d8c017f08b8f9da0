/*
 * Runs FN_BuyGetDetail with the supplier delivery detail filters and returns its rows. Rows marked
 * as red bills are dropped unless the ifshowred flag is set.
 */
using System.Data;

using Galbenia.Web.Script;
namespace CarpaServer.Buy
{
    public class StockAnalyseForProviderListForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockAnalyseForProviderListForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // ifshowred is cast directly to bool, so a null or non-boolean value under that key
            // makes the cast throw.
            bool ifshowred= (bool)queryParams["ifshowred"];
            //参数说明：起始时间 截止时间
            dbHelper.AddParameter("@szBeginData", queryParams["StartDate"]);
            dbHelper.AddParameter("@szEndData", queryParams["Enddate"]);
            dbHelper.AddParameter("@szPtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@price", queryParams["pricetype"]);
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@OpId2", queryParams["Opid2"]);
            dbHelper.AddParameter("@OpId3", queryParams["Opid3"]);
            DataTable dt = dbHelper.ExecuteProcedure("FN_BuyGetDetail");
            if (!ifshowred)
            {
                dt = FormatData(dt);
            }
            return dt;
        }
        private DataTable FormatData(DataTable table)
        {
            // ToTable on the filtered default view gives a new table that holds only the rows
            // whose RedOld is not 'T'; the procedure's table keeps all its rows and only its view
            // filter changes.
            DataView dv = table.DefaultView;
            dv.RowFilter = "RedOld <>'T' ";
            table = dv.ToTable();
            return table;
        }
    }
}
