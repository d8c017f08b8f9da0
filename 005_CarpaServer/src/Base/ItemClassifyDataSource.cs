/*
 * Supplies the paged item grid by running the Web_GetItems procedure with the logged-in user's ID
 * and the type filters held in the page parameters.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 项目数据源
    /// </summary>
    [Serializable]
    public class ItemClassifyDataSource : XWDbPagerDataSource
    {
        public ItemClassifyDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Both values are written into the caller's own parameter object, so they replace
            // whatever the page sent and stay visible to anyone else holding that object.
            pageParams["typeid"] = "00001";
            pageParams["attribute"] = 0;//全部项目
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@typeid", queryParams["typeid"]);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            dbHelper.AddParameter("@attribute", queryParams["attribute"]);
            return dbHelper.ExecuteProcedure("Web_GetItems");
        }
    }
}
