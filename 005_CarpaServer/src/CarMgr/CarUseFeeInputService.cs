/*
 * Exposes a login-gated web method that finds cars whose plate number contains the given fragment
 * and returns each match's typeid and platenumber as a DataTable.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Common;
namespace CarpaServer.CarMgr
{
    /// <summary>
    /// 汽车使用费录入操作服务
    /// 
    /// 功能Id：2566001
    /// </summary>
    [NeedLogin]
    public class CarUseFeeInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public DataTable SelectCar(string platenumber)
        {
            string sql;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                sql = "select typeid,platenumber from CM_CarInfo where platenumber like '%' + @platenumber + '%'";
                // A null fragment becomes empty, so the pattern '%%' matches every row with a
                // non-null platenumber; the value is bound as a parameter instead of being spliced
                // into the SQL text.
                dbHelper.AddParameter("@platenumber", platenumber ?? string.Empty);
                DataTable dt = dbHelper.ExecuteSQL(sql);
                return dt;
            }
        }

    }
}
