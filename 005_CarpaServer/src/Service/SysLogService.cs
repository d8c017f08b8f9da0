/*
 * Serves the operation log page. Initialize registers a deferred pager source, the operator list,
 * a default date range and the delete, print and clear permission flags. The ClearLog and DelLog
 * web methods check those permissions again on the server before calling SysLogPageHelper. The
 * pager source builds its SQL text from the request filters, passing values through SqlText, and
 * keeps only entries by employees in the current user's power range.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.Service
{
	public class SysLogService : PageService
	{
        
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new SysLogPagerSource(PageParams);
            Context["operators"] =AppUtils.GetOperators();
            IHashObject obj = new HashObject();
          

            obj["startDate"] = AppUtils.CheckMonthProcDate();
            obj["endDate"] = AppUtils.GetCruDate();
            Context["obj"] = obj;
            Context["delEnabled"] = UserLimit.CZRZGL_SC;
            Context["printEnabled"] = UserLimit.CZRZGL_DY;
            Context["qlEnabled"] = UserLimit.CZRZGL_QL;
        }
        

        [WebMethod]
        public bool ClearLog()
        {
            // The permission is checked again here because the web method can be invoked directly,
            // independent of the flag the page was given.
            if (!UserLimit.CZRZGL_QL)
                return false;
            return SysLogPageHelper.ClearLog();
        }


        [WebMethod]
        public bool DelLog(IHashObject data)
        {
            if (!UserLimit.CZRZGL_SC)
                return false;
            return   SysLogPageHelper.DelLog(data) ;
        }

    }


    [DelayQuery()]
    [Serializable]
    public class SysLogPagerSource :  XWDbPagerDataSource
    {
        public SysLogPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;


        }

		
        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            //**********************
            //判断是否有权限
            //******************
            string sql ="Select S.ID, S.etypeid,S.dotime,S.summary,e.FullName,distinction ,case  distinction when '1' then '删除' when '2'  then '修改增加' when '3' then '查看' end as typename,\r\n                delfalg= case S.distinction WHEN 1 THEN -1 WHEN 2 THEN DATEDIFF(day,dotime,getdate())-180   WHEN 3 THEN DATEDIFF(day,dotime,getdate())-7 end \r\n                    from syslog as S,employee as e where S.etypeid=e.typeId and ( etypeid in (select typeid from FN_GetPowerRangeEList('" + AppUtils.UserInfo.UserID + "','')) )";
            if (queryParams["etypeid"] != null && queryParams.GetValue<string>("etypeid") != "")
            {
                sql += " and s.etypeid='" + SysLogPageHelper.SqlText(queryParams["etypeid"]) + "'";
            }
            if (!string.IsNullOrEmpty(queryParams["summary"].ToString()))
            {
                sql += " and s.summary like '%" + SysLogPageHelper.SqlText(queryParams["summary"]) + "%'";
            }
            if (!string.IsNullOrEmpty(queryParams["startDate"].ToString()))
            {
                // Left(dotime,10) compares the first ten characters as text. The start and end
                // values must therefore use the same leading format as dotime's text form.
                sql += "  and Left(S.dotime,10)>='" + SysLogPageHelper.SqlText(queryParams["startDate"]) + "'";
            }
            if (!string.IsNullOrEmpty(queryParams["endDate"].ToString()))
            {
                sql += " and Left(S.dotime,10)<='" + SysLogPageHelper.SqlText(queryParams["endDate"]) + "'";
            }
            sql += "order by dotime,distinction  desc";

            DataTable dt = dbHelper.ExecuteSQL(sql);


            return dt;

        }



    }
    [Serializable]
    class SysLogPageHelper
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        internal static string SqlText(object value)
        {
            // Doubling each single quote lets the value sit inside a quoted SQL literal; null
            // becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 清空日志信息
        /// </summary>
        /// <returns></returns>
        public static bool ClearLog()
        {
            int intResult = 0;

            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Only entries with distinction 3 are removed. The method returns true whatever
                // the affected row count.
                intResult = dbHelper.ExecuteNonQuerySQL("delete from  syslog  where distinction=3");
            }
            
            return true;
        }
        /// <summary>
        /// 删除指定的操作日志
        /// </summary>
        /// <param name="data"> "deltype"值为0,删除指定id的日志,否则全部删除</param>
        /// <returns></returns>
        public static bool DelLog(IHashObject data)
        {

            int intResult = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "delete from  syslog";
                // A deltype of "0", or an absent deltype, deletes the single row with the given id
                // (default "0"). Any other deltype leaves the plain delete, which removes every
                // syslog row.
                if (data.GetValue<string>("deltype", "0") == "0")
                {
                    sql = "delete from syslog where id='" + SqlText(data.GetValue<string>("id", "0")) + "'";
                    
                }

                intResult = dbHelper.ExecuteNonQuerySQL(sql);
            }

            // Returns false when no row was deleted, for example when the id matches nothing.
            return intResult > 0;
        }
    }
}
