/*
 * Loads the record for the given btypeid through the FZWJGLBtypeR procedure, with an empty second
 * argument, and returns its first row. The procedure must return at least one row.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceSet
{
    public class UWJModifyBInfoDataSourceHelper
    {
        public static IHashObject DoQuery(string btypeid)
        {
            IHashObjectList hoList;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                hoList = dbHelper.ProcedureSelect("FZWJGLBtypeR", btypeid,string.Empty);
            }

            return hoList[0];
        }
    }
}
