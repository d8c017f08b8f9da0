/*
 * Serves the page that edits one employee's data-range permissions. Initialize reads the target
 * employee and branch from the page parameters, puts permission flags and six range data sources
 * into Context, and looks up the employee's name. The two web methods check the QXGL_SZQX
 * permission first and then pass save or remove to MultiLevelRangeSettingsHelper on a DbHelper
 * that lives only for that call.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Data;


namespace CarpaServer.Service
{
    [NeedLogin]
    public class MultiLevelRangeSettingsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both values default to an empty string when the page parameter is missing, so later
            // string calls on them never see null.
            string etypeid = base.PageParams.GetValue<string>("etypeid", string.Empty);  // 职员ID
            string eBranchID = base.PageParams.GetValue<string>("branchid", string.Empty); // 当前职员所属机构

            // The Context key is spelled "etyepID" and the page must read that exact key.
            Context["etyepID"] = etypeid;
            DbHelper dbHelper = null;
            Context["eBranchID"] = eBranchID;
            // True only for branch ids that begin with "00004"; an empty branch id gives false.
            Context["eIsJmOperator"] = eBranchID.StartsWith("00004");
            Context["IsAdmin"] = AppUtils.UserInfo.IsAdmin;
            // Editing is enabled only when the target employee is not the logged-in user and the
            // user holds QXGL_SZQX; the int comparison yields the same boolean.
            Context["IsEnabled"] = ((etypeid != AppUtils.UserInfo.UserID && UserLimit.QXGL_SZQX) ? 1 : 0) != 0;
            Context["Operatorid"] = AppUtils.UserInfo.UserID;
            // Builds dataSource1 to dataSource6, each filtered to this employee with its own flag:
            // i 1→5, 2→4, 3→0, 4→1, 5→3, 6→6.
            for (int i = 1; i <= 6; i++)
            {
                MultiRangeParam param = new MultiRangeParam();
                param.etypeID = etypeid;
                switch (i)
                {
                    case 1:
                        param.flag = 5;
                        break;
                    case 2:
                        param.flag = 4;
                        break;
                    case 3:
                        param.flag = 0;
                        break;
                    case 4:
                        param.flag = 1;
                        break;
                    case 5:
                        param.flag = 3;
                        break;
                    case 6:
                        param.flag = 6;
                        break;
                }
                Context[string.Format("dataSource{0}", i)] = new MultiRangeDataSource(AppUtils.UserInfo.ConnectionString, param);
            }
            // Any failure while opening the connection or looking up the name is replaced by one
            // exception with a fixed message, so the original error text is not passed on.
            try
            {
                dbHelper = AppUtils.CreateDbHelper();
                RangeBaseHelper rbinfo = new RangeBaseHelper(dbHelper);
                OperatorHelper op = new OperatorHelper(dbHelper);

                Context["userName"] = op.GetOperatorName(etypeid);
            }
            catch
            {
                throw new Exception("用户不存在，可能已被停用或删除");
            }
            finally
            {
                // The connection is disposed on both the success and the failure path.
                if (dbHelper != null) dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 保存数据权限设置
        /// </summary>
        /// <param name="data"></param>
        /// <returns>int数据</returns>
        [WebMethod]
        public int SaveMultiLevelSettings(HashObject data)
        {
            // The permission is checked before any connection is opened.
            if (!UserLimit.QXGL_SZQX) throw new Exception("没有设置数据权限的权限");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                MultiLevelRangeSettingsHelper mrsh = new MultiLevelRangeSettingsHelper(dbHelper);
                // Returns the stored procedure's return value as is; a negative value means the
                // change was rolled back.
                return mrsh.SaveSettings(data);
            }
        }

        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public int RemoveMultiLevelSettings(HashObject data)
        {
            if (!UserLimit.QXGL_SZQX) throw new Exception("没有设置数据权限的权限");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                MultiLevelRangeSettingsHelper mrsh = new MultiLevelRangeSettingsHelper(dbHelper);
                return mrsh.RemoveSettings(data);
            }
        }
  
    }
}
