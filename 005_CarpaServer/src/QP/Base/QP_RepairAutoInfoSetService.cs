/*
 * Keeps one auto-create settings row per handler in QP_RepairAutoInfoSet, keyed by the logged-in
 * user's id as etypeid. Initialize loads that row together with the full name of its linked Btype,
 * and chooses the unit selector name from the BtypeAll setting. Save replaces the row.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 经手人自动建档的服务
    /// </summary>
    [NeedLogin]
    public class QP_RepairAutoInfoSetService : PageService
    {
        #region 初始化页面
        public override void Initialize()
        {
            base.Initialize();

            Context["ds"] = GetDataSource();
            // BtypeAll selects rsbtype; otherwise the page gets rsjtype.
            Context["btypetype"] = (UserConfig.BtypeAll ? "rsbtype" : "rsjtype");
        } 
        #endregion
        #region 取得数据源
        private IHashObject GetDataSource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The LEFT JOIN keeps the settings row even when btypeid matches no Btype, leaving
                // bfullname empty.
                string sql = "SELECT a.*,b.fullname AS bfullname FROM QP_RepairAutoInfoSet a LEFT JOIN Btype b ON a.btypeid=b.typeid WHERE a.etypeid=@etypeid";
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                return dbHelper.SelectFirstRow(sql);
            }
        } 
        #endregion
        #region 取得保存方法
        [WebMethod]
        public int Save(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The batch deletes the user's rows and then inserts one, so a save leaves a
                // single row for the user.
                string sql = "DELETE FROM QP_RepairAutoInfoSet WHERE etypeid=@etypeid INSERT QP_RepairAutoInfoSet(etypeid,IsCreateByPlateNumber,btypeid) VALUES(@etypeid,@iscreatebyplatenumber,@btypeid)";
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@iscreatebyplatenumber", data.GetValue<int>("iscreatebyplatenumber"));
                // A missing btypeid is stored as an empty string.
                dbHelper.AddParameter("@btypeid", data.GetValue<string>("btypeid") ?? "");
                dbHelper.ExecuteNonQuerySQL(sql);
                // The result is always 0.
                return 0;
            }
        } 
        #endregion
    }
}
