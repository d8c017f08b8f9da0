/*
 * Reads every row of OA_OnlineUser through the DbHelper it is given, ordered by user name, for the
 * online-user data source.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.NewOA
{
    class BBS_PersonalUserOnlineDataSourceHelper
    {
        private DbHelper dbHelper;

        public BBS_PersonalUserOnlineDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        /// <summary>
        /// 执行存储过程  

        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            int retValue = 0;
            // IPLocal1 repeats IPLocal with NULL replaced by an empty string, so the page gets
            // text rather than DBNull; the original column is still returned through A.*.
            DataTable dt = dbHelper.ExecuteSQL("SELECT A.*,ISNULL(A.[IPLocal],'') AS [IPLocal1] FROM OA_OnlineUser AS A ORDER BY A.[UserName]");
            if (retValue == 0)
                return dt;
            BaseUtils.CheckError(true, "查询异常:retValue:{0}", retValue);
            return null;

        }
    }
}
