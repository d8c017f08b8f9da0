/*
 * Supplies the item type picker grid. Initialize stores an ItemTypeSelectorSource built from the
 * page parameters under Context["griddata"], and its DoQuery lists the ItemType rows of the
 * requested stypeid.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    public class ItemTypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();//base.Initialize是创建WebPage的Context并把相关环境参数赋于其中。
            Context["griddata"] = new  ItemTypeSelectorSource(PageParams);
        }
    }

    [Serializable]
    public class ItemTypeSelectorSource : XWDbPagerDataSource
    {
        public ItemTypeSelectorSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Keeps rows with Attribute 0 for this stypeid, drops typeid '00000' and sorts by
            // usercode. A missing stypeid becomes an empty string through Convert.ToString, so
            // only rows whose STypeid is empty would match.
            String sql = "SELECT * FROM dbo.ItemType WHERE STypeid = @stypeid AND Attribute = 0 AND typeid <> '00000' ORDER BY usercode";
            using (DbHelper dbhelper=AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@stypeid", Convert.ToString(queryParams["stypeid"]));
                return dbhelper.ExecuteSQL(sql);//后台执行语句sql返回结果集。
            }

        }
    }
}
