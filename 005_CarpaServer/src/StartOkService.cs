/*
 * Backs the startup guide page for logged-in users. It loads boolean system settings into the page
 * context, lists the guide items for a stage through a stored procedure, and stores per-item
 * completion and whether the guide should open. Every method opens its own DbHelper in a using
 * block, so no connection is shared between calls. Settings come from
 * FunctionConfigHelper.SysSettingsList, and the rest are direct SQL statements.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer
{
    /// <summary>
    /// 启动向导
    /// </summary>
    [NeedLogin]
    public class StartOkService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                CarpaServer.Service.FunctionConfigHelper helper = new CarpaServer.Service.FunctionConfigHelper(db);

                // getSysSettings opens a separate connection of its own to read the settings.
                Context["sysSettings"] = getSysSettings();
            }
        }

        /// <summary>
        /// 获取布尔类型的系统参数
        /// </summary>
        /// <returns>系统参数</returns>
        [NeedSyncProxy,WebMethod]
        public IHashObject getSysSettings()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                CarpaServer.Service.FunctionConfigHelper helper = new CarpaServer.Service.FunctionConfigHelper(db);

                // The property is read before the using block disposes the helper's connection.
                return helper.SysSettingsList;
            }
        }

        #region (启动向导) 读取指定启动向导项目

        /// <summary>
        /// 读取指定启动向导项目
        /// </summary>
        /// <param name="namecode">阶段</param>
        /// <returns>数据集</returns>
        [WebMethod, NeedSyncProxy]
        public DataTable GetStartOkItems(string namecode)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@NameCode", namecode);
                // Web_StrarOk receives the stage code as @NameCode, and its result set is returned
                // unchanged.
                return db.ExecuteProcedure("Web_StrarOk");
            }
        }
        #endregion

        #region  启动向导检查初始余额标志数量
        /// <summary>
        /// 检查初始余额数量是否大于0
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public bool GetIniSflag(string stypeid)
        {
            return CarpaServer.Service.ServiceUtils.GetIniSflag(stypeid);
        }
        #endregion

        #region 编辑项目完成状态
        /// <summary>
        /// 编辑项目完成状态
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        public void SaveData(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Single quotes in both values are doubled so that each value stays inside its SQL
                // string literal.
                db.ExecuteNonQuerySQL(string.Format("UPDATE StartOkItems SET Complete = '{0}' WHERE ID = '{1}'",
                    Convert.ToString(data["complete"]).Replace("'", "''"), Convert.ToString(data["id"]).Replace("'", "''")));
            }
        }
        #endregion

        #region 保存要求启动向导的状态
        /// <summary>
        /// 保存要求启动向导的状态
        /// </summary>
        /// <param name="ischeck"></param>
        [WebMethod]
        public void SaveIscheck(int ischeck)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The delete and the insert run as one batch. Any earlier rows for the current
                // stype are replaced with a single row that holds this user and the ischeck flag.
                string sqlupdat = string.Format("delete IsStartOk where stypeID = '{0}' " +
                                                  "insert IsStartOk(userID,stypeID,isOpen) " +
                                                  "values('{1}','{2}',{3})", UserInfo.StypeID, UserInfo.UserID, UserInfo.StypeID, ischeck);
                db.ExecuteNonQuerySQL(sqlupdat);
            }
        }
        #endregion

        #region 查询是否要求启动向导
        /// <summary>
        /// 查询是否要求启动向导
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public HashObject GetIscheck()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Looks up the flag by the current user ID and returns only the first matching
                // row.
                return (HashObject)db.SelectFirstRow(string.Format("SELECT isOpen FROM IsStartOk WHERE userID = '{0}'",UserInfo.UserID));
            }
        }
        #endregion
    }
}
