/*
 * Pages car records through the Web_GetCarInfo procedure, passing the page parameters with the
 * filter normalized.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.CarMgr
{
    [Serializable]
    public class CarDataSource : XWDbPagerDataSource
    {
        public CarDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // A missing, null or empty filter becomes an empty string, so the procedure always
            // receives a string; a non-empty filter keeps its value.
            if (string.IsNullOrEmpty(queryParams.GetValue<string>("filter")))
                queryParams["filter"] = "";
            else
                queryParams["filter"] = pageParams["filter"];
        }
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="dbHelper">数据库操作类型</param>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_GetCarInfo", queryParams);
        }
    }
}
