/*
 * Shows and updates the description of an OA_Catalog column entry. Initialize loads the
 * description through ColExplainHelper.GetInfo and derives the readonly and modify flags from
 * LIMIT_OA_COLUMN_MANAGE. UpdateExplain checks the same permission and then writes the new
 * description with SQL parameters.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
/// <summary>
/// BBS_ColExplain 的摘要说明
/// </summary>
namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_ColExplainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["description"] = ColExplainHelper.GetInfo(base.PageParams["id"].ToString());
            base.Context["typeid"] = base.PageParams["id"];
            // readonly and modifycolright are always opposites of each other.
            base.Context["readonly"] = !Limit.LIMIT_OA_COLUMN_MANAGE;
            base.Context["modifycolright"] = Limit.LIMIT_OA_COLUMN_MANAGE;
        }
        /// <summary>
        /// 更新专栏说明信息。
        /// </summary>
        /// <param name="data">包含栏目ID(typeid)和栏目说明(description)的数据</param>
        [WebMethod]
        public bool UpdateExplain(IHashObject data)
        {
            // Without the permission the method returns false without opening a database helper.
            if (!Limit.LIMIT_OA_COLUMN_MANAGE)
                return false;
            string update = "UPDATE OA_Catalog SET [Description] = @description WHERE [TypeID] = @typeid";
            // The helper is disposed in finally, which also covers the return from inside the try
            // block.
            DbHelper helper = AppUtils.CreateDbHelper();
            try
            {
                helper.AddParameter("@description", Convert.ToString(data["description"]));
                helper.AddParameter("@typeid", Convert.ToString(data["typeid"]));
                int rev = helper.ExecuteIntSQL(update);
                if (rev == 0)
                    return true;
            }
            finally
            {
                if (helper != null)
                    helper.Dispose();
            }
            return false;
        }
    }
    /// <summary>
    /// 栏目说明处理助手类
    /// </summary>
    public class ColExplainHelper
    {
        public static string GetInfo(string  id)
        {
            string sql = "SELECT [Name],[Description],typeid FROM OA_Catalog WHERE [TypeID] = @id";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // A null id is sent as an empty string.
                helper.AddParameter("@id", id ?? string.Empty);
                DataTable dt = helper.ExecuteSQL(sql);
                // Column index 1 is Description in the select list. Rows[0] throws when no catalog
                // entry matches the id.
                return dt.Rows[0][1].ToString();
            }
        }
    }
}
