/*
 * Wraps a caller-supplied DbHelper and runs FZWJGLBtypeChangeR with btypeid, startdate and enddate
 * passed positionally in that order, returning the procedure's table.
 */
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.PriceSet
{
    public class UExchangeHistoryDataSourceHelper
    {
        DbHelper dbHelper;
        public UExchangeHistoryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper=dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            return dbHelper.ExecuteProcedure("FZWJGLBtypeChangeR",
            queryParams["btypeid"],
            queryParams["startdate"],
            queryParams["enddate"]);
        }

    }
}
