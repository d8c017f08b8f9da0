/*
 * Serves the item-classification page. Initialize puts four things in the context: a tree of
 * ItemType rows for the chosen stypeid, that SType's full name, the stypeid itself and a paged
 * item grid. The web methods then check, delete, link and unlink items for one classification,
 * which is identified by typeid together with stypeid. Each method opens its own DbHelper and
 * releases it before returning. Every value spliced into SQL text passes through SqlText first,
 * and delete and link report failure as false instead of throwing.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 商品分类
    /// </summary>
    [NeedLogin]
    public class ItemClassifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["treeData"] = GetTreeTable(PageParams);
            Context["stypeid"] = PageParams["stypeid"];
            // ToString is called on the raw parameter, so a null stypeid throws a
            // NullReferenceException here before the grid is built.
            Context["stypefullname"] = GetSTypeName(PageParams["stypeid"].ToString());
            // The data source writes typeid and attribute into this same PageParams object, so
            // those keys differ after this line.
            Context["griddata"] = new ItemClassifyDataSource(PageParams);
        }

        /// <summary>
        /// Null becomes an empty string and each single quote is doubled, so the value stays inside
        /// one quoted SQL literal; for example O'Neil becomes O''Neil.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 根据表编号获取表的名称
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        private string GetSTypeName(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataRow row = dbHelper.ExecuteSingleRowSQL(string.Format("SELECT FullName FROM dbo.SType WHERE TypeId = '{0}'", SqlText(stypeid)));
                return row["fullname"].ToString();
            }
        }
        /// <summary>
        /// 得到所有项目分类，并根据结果集生成树结构
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public DbTreeDataSource GetTreeTable(IHashObject queryParams)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                System.Data.DataTable dt = dbHelper.ExecuteSQL(string.Format("SELECT * FROM dbo.ItemType WHERE STypeid = '{0}' ORDER BY fullname", SqlText(queryParams["stypeid"])));
                // The rows arrive sorted by fullname and are handed over with fullname, typeid and
                // parid as the column names and the fixed key "00000"; the DbHelper is disposed as
                // soon as the constructor returns.
                return new DbTreeDataSource(dt, "fullname", "typeid", "parid", "00000");
            }
        }
        /// <summary>
        /// 判断项目分类中是否有下属项目
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool CheckItem(string typeid, string stypeid)
        {
            // TOP 1 stops at the first link found, and only whether a row comes back matters: the
            // result is true when the classification within that stypeid has at least one
            // ItemType_Item row.
            string str = string.Format("SELECT TOP 1 1 FROM dbo.ItemType a INNER JOIN dbo.ItemType_Item b ON a.nId = b.itemTypeId WHERE a.typeId = '{0}' AND a.stypeid = '{1}'", SqlText(typeid), SqlText(stypeid));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                System.Data.DataTable dt = dbHelper.ExecuteSQL(str);
                if (dt.Rows.Count == 0) return false;
                return true;
            }
        }
        /// <summary>
        /// 删除项目分类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public bool DeleteItemType(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", data["typeid"]);
                dbHelper.AddParameter("@stypeid", data["stypeid"]);
                // Any exception from the procedure is swallowed and turned into false, so the
                // caller never sees the error details.
                try
                {
                    dbHelper.ExecuteNonQueryProcedure("GP_DeleteItemType");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 关联项目到项目分类
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public bool RelevanceItems(IHashObject data)
        {
            // ids is a comma list, and each entry becomes one VALUES tuple; with nId 7 and ids
            // "12,15" the loop builds "VALUES (7,12),(7,15),".
            string[] strArr = data.GetValue<string>("ids").Split(',');
            string str1 = string.Format("SELECT nId FROM dbo.ItemType WHERE typeid = '{0}' AND stypeid = '{1}'", SqlText(data["typeid"]), SqlText(data["stypeid"]));
            string str = "INSERT INTO dbo.ItemType_Item( itemTypeId, itemId ) ";
            str += "VALUES  ";
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                // Looks up the classification's nId first, so every tuple links the items to that
                // one row.
                int nId = dbHelper.ExecuteIntSQL(str1);
                for (int i = 0; i < strArr.Length; i++)
                {
                    long itemId;
                    // One non-numeric entry returns false before anything is inserted; an empty
                    // ids string, or a doubled comma as in "12,,15", yields an empty entry that
                    // also fails TryParse.
                    if (!long.TryParse(strArr[i], out itemId)) return false;
                    str += string.Format("({0},{1}),", nId, itemId);
                }
                // Drops the trailing comma left after the last tuple.
                str = str.Substring(0, str.Length - 1);
                try
                {
                    dbHelper.ExecuteNonQuerySQL(str);
                }
                catch (Exception)
                {
                    return false;
                }
                return true;
            }
            finally
            {
                // The DbHelper is released here by hand, so it is freed on every path, including
                // the early false returns.
                if (dbHelper != null) dbHelper.Dispose();
            }
        }
        /// <summary>
        /// 取消项目与项目分类的关联
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public bool CancelRelevance(IHashObject data)
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("DELETE FROM dbo.ItemType_Item ");
            str.Append("WHERE itemTypeId = ");
            str.Append("(SELECT  nId FROM dbo.ItemType ");
            str.AppendFormat("WHERE typeId = '{0}' AND STypeid = '{1}') ", SqlText(data["typeid"]), SqlText(data["stypeid"]));
            // nid is a comma list that dbo.f_split turns into rows; ids that are not linked to the
            // classification are simply left alone.
            str.AppendFormat("AND itemId IN (SELECT * FROM dbo.f_split('{0}',','))", SqlText(data["nid"]));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.ExecuteNonQuerySQL(str.ToString());
                }
                catch (Exception)
                {
                    // A failed delete is reported through AppUtils.CheckError with its condition
                    // set to true.
                    AppUtils.CheckError(true, "取消关联失败！");
                }
            }
            return true;
        }

    }
}
