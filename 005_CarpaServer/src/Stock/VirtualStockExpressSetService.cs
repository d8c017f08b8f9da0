/*
 * Checks and stores the user's virtual-quantity formula. CheckSql accepts only text that matches
 * the Formula pattern and that SQL Server can run as a column expression. Save replaces the stored
 * VirtualQtySQL setting and clears the setting caches. Both methods return 0 on success and 1 on
 * failure.
 */
using System.Text.RegularExpressions;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class VirtualStockExpressSetService : PageService
    {
        /// <summary>
        /// A formula as the set page builds it: the items (qty, borrowqty, ...), as isnull(item,0),
        /// bare or as numbers, joined by operators.
        /// </summary>
        private const string Term = @"(isnull\(\s*(qty|borrowqty|lendqty|rqty|cqty|buyorderqty|saleorderqty)\s*,\s*0\s*\)|(qty|borrowqty|lendqty|rqty|cqty|buyorderqty|saleorderqty)|[0-9]+(\.[0-9]+)?)";
        /// <summary>
        /// The pattern is anchored, so the whole text must be an optional sign followed by terms
        /// joined by + - * /. For example, "isnull(qty,0)+LENDQTY-2.5" matches, but "(qty)" or
        /// "qty;x" does not. Parentheses are only allowed inside isnull.
        /// </summary>
        private static readonly Regex Formula = new Regex(@"^\s*[-+]?\s*" + Term + @"(\s*[-+*/]\s*" + Term + @")*\s*$", RegexOptions.IgnoreCase);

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
                // Because LOWER is used, any casing of the setting name is deleted before exactly
                // one row is inserted.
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
                    // On a failed write, the method returns before the caches are cleared.
                    return 1;
                }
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
            // Null or non-matching text returns 1 before any database work.
            if (virtualqtysql == null || !Formula.IsMatch(virtualqtysql)) return 1;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The temp table is empty, so the SELECT returns no rows. Running it only shows
                // that SQL Server accepts the expression against these seven numeric columns.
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
