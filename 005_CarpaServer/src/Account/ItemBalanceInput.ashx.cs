/*
 * Prepares the item balance entry page and answers two lookups from it. Initialize defaults notre,
 * then SetContext fills the context with the currency list, today's date, a level choice string
 * and the first-level item types for the current user's StypeID. GetItem and GetItemNames can also
 * be called from the client as web methods, each opening and disposing its own DbHelper.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Ajax = Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ItemBalanceInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // This runs before SetContext, so notre is settled to 0 by CheckSetValue before the
            // context is built.
            PageParams.CheckSetValue("notre", 0);

            SetContext();
        }

        private void SetContext()
        {
            Context["ciddata"] = GetCid();
            Context["today"] = DateTime.Today;
            Context["levelList"] = GetLevelList();
            // The page's first item list comes from the same web method a client would call, using
            // the logged-in user's StypeID.
            Context["itemdata"] = GetItem(UserInfo.StypeID);
        }

        private IHashObjectList GetCid()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select CId,FullName AS cname from Ac_Currency  where Deleted = 0 ORDER BY CId ASC ");
            }
        }

        private string GetLevelList()
        {
            string levelList = "";
            // Each of levels 1 to 10 adds a leading comma and a pair. Substring(1) then drops the
            // first comma, giving "1=1,2=2,...,10=10".
            for (int i = 1; i < 11; i++)
            {
                levelList += "," + i + "=" + i;
            }
            return levelList.Substring(1);
        }

        [Ajax.WebMethod]
        public IHashObjectList GetItem(string stypeid)
        {
            // A null id becomes an empty string and single quotes are doubled before the id goes
            // into the SQL text. Only types with leveal = 1 are selected.
            string sql = string.Format("SELECT FullName AS itemfullname,typeId AS itemtypeid FROM dbo.ItemType WHERE STypeid = '{0}' AND leveal = 1", (stypeid ?? "").Replace("'", "''"));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    return dbHelper.Select(sql);
                }
                catch (Exception)
                {
                    // Any query failure makes the method return null, so callers must handle null
                    // as well as a list.
                    return null;
                }
            }
        }

        /// <summary>
        /// 根据帐目ids获取帐目全名
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        public string GetItemNames(string ids)
        {
            // dbo.f_split breaks the comma-separated ids inside the query. For ids "3,7" the
            // result is the full names of items 3 and 7, joined by commas in the order the
            // database returns them.
            string sql = string.Format("SELECT FullName FROM dbo.Ac_Items WHERE nId IN (SELECT a FROM dbo.f_split('{0}',','))", (ids ?? "").Replace("'", "''"));
            string rt = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                System.Data.DataTable dt = dbHelper.ExecuteSQL(sql);
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    rt += ","+row["fullname"];
                }
                // With no rows the empty string is returned. Otherwise the leading comma is
                // removed.
                return rt.Length > 0 ? rt.Substring(1) : rt;
            }
        }
    }
}
