/*
 * Chooses the price query by role. Administrators run FN_FZQueryPtypePrice with usercode and
 * ptypeid. Other users run FN_FZQueryPtypePrice_notadmin with their UserID added as a third
 * argument. The resulting table is returned unchanged.
 */
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.PriceSet
{
    public class UQueryPtypePriceDataSourceHelper 
    {
        private DbHelper dbHelper;

        public UQueryPtypePriceDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dataTable;
            if (AppUtils.UserInfo.IsAdmin)
            {
                dataTable = dbHelper.ExecuteProcedure("FN_FZQueryPtypePrice",
                queryParams["usercode"], queryParams["ptypeid"]);
            }
            else
            {
                dataTable = dbHelper.ExecuteProcedure("FN_FZQueryPtypePrice_notadmin",
                queryParams["usercode"], queryParams["ptypeid"], AppUtils.UserInfo.UserID);
            }
            return dataTable;
        }
    }
}
