/*
 * Stores and validates a user-written SQL expression kept under the VirtualQtySQL configuration
 * name. CheckSql tries the expression against an empty temp table of quantity columns and returns
 * 0 if SQL Server accepts it, or 1 on any error. Save replaces every configuration row of that
 * name with one row for the current user, then clears the settings caches. Both methods return 0
 * for success and 1 for failure.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class VirtualStockExpressSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 保存更改
        /// </summary>
        /// <param name="virtualqtysql"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int Save(string virtualqtysql)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The delete compares through LOWER, so rows stored under any casing of the name
                // are removed before the single insert. Both statements run as one batch.
                string sql = @"DELETE UserConfig WHERE LOWER(ConfigName)='virtualqtysql'
INSERT INTO UserConfig(ConfigName,Value,ETypeId,IsAll)VALUES('VirtualQtySQL',@virualqtysql,@etypeid,'')";
                dbHelper.AddParameter("@virualqtysql", virtualqtysql);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                try
                {
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch
                {
                    // Any database error is reported as 1, and the caches are left as they were.
                    return 1;
                }
                // The caches are cleared only after a successful write, so later reads pick up the
                // new expression.
                AppUtils.ClearSystemSettingCache();
                UserConfig.InvalidateCache();
                return 0;
            }
        }
        /// <summary>
        /// 计算公式，校验合理性
        /// </summary>
        /// <param name="virtualqtysql"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int CheckSql(string virtualqtysql)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The temp table is empty, so the SELECT returns nothing and only needs to
                // succeed. The expression may therefore reference only these seven columns. For
                // example, qty-borrowqty+lendqty returns 0, while an unknown column name makes the
                // batch fail and returns 1.
                string sql = @"CREATE TABLE #tempTable(qty NUMERIC(18,4),borrowqty NUMERIC(18,4),lendqty NUMERIC(18,4),rqty NUMERIC(18,4),cqty NUMERIC(18,4),buyorderqty NUMERIC(18,4),saleorderqty NUMERIC(18,4))
SELECT " + virtualqtysql + @" AS virtualqty FROM #tempTable DROP TABLE #tempTable";
                try
                {
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                catch
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
