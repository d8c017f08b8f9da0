/*
 * Exposes a web method that maps a numeric module id to its bill type by reading the webmenu row
 * whose offset equals that id, the reverse lookup of GetModuleIdFromVchType.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.vch
{
    public class VchServiceUtils_ServiceMethod : PageService
    {
        /// <summary>
        /// 提供远程调用的，根据界面的actionid获取对应单据类型
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public string GetVchTypeFromModuleId(string ModuleId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int _ModuleId;
                // A non-integer id returns "" before any query runs; a query with no matching row
                // also returns "".
                if (!int.TryParse(ModuleId, out _ModuleId))
                    return "";
                string sql = "Select VchType From webmenu Where offset = " + _ModuleId + " ";
                DataTable dt = dbHelper.ExecuteSQL(sql);
                if (dt.Rows.Count != 0)
                    return dt.Rows[0][0].ToString();
                return "";
            }
        }
    }
}
