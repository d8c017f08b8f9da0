/*
 * Wraps two stored procedures that return the detail table and the index table of an account view.
 * Each DoQuery opens its own helper, passes the bill number id and then the bill type, and
 * disposes the helper once the table is returned.
 */
using System.Data;
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    public class FillViewAcountDataSourceEx
    {
        public DataTable DoQuery(int billnumberid, int billType)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                return helper.ExecuteProcedure("GP_VIEWACCOUNTEX", billnumberid, billType);
            }
        }
    }

    public class FillViewAcountIndexDataSourceEx
    {
        public DataTable DoQuery(int billnumberid, int billType)
        {
            using (Galbenia.Web.Script.DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                return dbhelper.ExecuteProcedure("WEB_VIEWACCOUNTINDEX", billnumberid, billType);
            }
        }
    }
}
