/*
 * Helper that runs Web_QuerySxDzData with the current user and eight query parameters passed by
 * position, then passes the table through GetResultDataTable before returning it.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Windows.Forms;
using Galbenia.Web;
using Microsoft.Win32;

namespace CarpaServer.Repair
{
    public class SxDzCxDataSourceHelper
    {
        private DbHelper dbHelper;
        public SxDzCxDataSourceHelper(DbHelper dbHelper)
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
             // The arguments are positional, so their order must match the procedure's parameter
             // list; adding or reordering a key here shifts every later value.
             DataTable resultDt = dbHelper.ExecuteProcedure("Web_QuerySxDzData",
             UserInfo.UserID,
             queryParams["startdate"],
             queryParams["enddate"],
             queryParams["btypeid"],
             queryParams["etypeid"],
             queryParams["dtypeid"],
             queryParams["jsfs"],
             queryParams["jszt"],
             queryParams["billtype"]);
            return GetResultDataTable(resultDt);
        }

       
        /// <summary>
        /// 返回结果表
        /// </summary>
        /// <param name="dt">原表</param>
        /// <returns></returns>
        public DataTable GetResultDataTable(DataTable dt)
        {
            // Returns the same table unchanged, so DoQuery's result is exactly what the procedure
            // returned.
            return dt;            
        }
    }
}
