/*
 * Runs the FZModifyUnWarnList stored procedure on its own connection for
 * WarnListService.WarnModify, passing the six arguments in the order received, and reports success
 * only when the procedure's return value is 0.
 */
using System;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.Service
{
    /// <summary>
    /// 删查改的辅助方法
    /// </summary>
    [Serializable]
    class WarnListPageHelper
    {

        public static bool WarnModify(int method, int id, int type, string typeid, int mode, string date)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                result = dbHelper.ExecuteReturnValueProcedure("FZModifyUnWarnList", method, id, type, typeid, mode, date);
            }
            return result == 0;
        }
    }
}
