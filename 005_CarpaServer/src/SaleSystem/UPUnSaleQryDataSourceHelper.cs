/*
 * Runs the FZGetUnSaleData stored procedure for one query and returns its result table unchanged;
 * the owning data source creates this helper around its DbHelper and passes in its query
 * parameters.
 */
using System.Data;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UPUnSaleQryDataSourceHelper
    {
        private DbHelper dbHelper;

        public UPUnSaleQryDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {

            // Arguments are positional, so their order must match the procedure's parameters; only
            // the dates, three type ids and branchid come from the query, and the rest are fixed
            // literals.
            DataTable resultTable = dbHelper.ExecuteProcedure("FZGetUnSaleData", 
                                                                            queryParams["startdate"],
                                                                            queryParams["enddate"],
                                                                            queryParams["btypeid"],
                                                                            queryParams["ptypeid"],
                                                                            queryParams["ktypeid"],
                                                                            -1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,-1,
                                                                            "","",1,queryParams["branchid"]);
            return resultTable;
        }
    }
}
