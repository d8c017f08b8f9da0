/*
 * Serves the data behind a desktop-style page. Three read methods return the quick-launch items,
 * the menu children of a given parent and the desktop icons, each as a DataTable from its own
 * short-lived DbHelper. One write method stores an icon's new coordinates. The methods share no
 * state, so they can be called in any order.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Data;

namespace CarpaServer.Test
{
    /// <summary>
    /// Win7模式
    /// </summary>
     [NeedLogin]
    public class Win7Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region Ajax

        /// <summary>
        /// 获取快速启动栏的数据
        /// </summary>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public DataTable GetProgramItems()
        {
            using (DbHelper dbHelper=AppUtils.CreateDbHelper())
            {
                // Rows come back sorted by the OrderBy column, which fixes the order of the launch
                // bar.
                DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM ProgramItems ORDER BY OrderBy");
                return dt;
            }
        }

        /// <summary>
        /// 获取配置菜单的数据
        /// </summary>
        /// <param name="parentId">上级菜单ID</param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public DataTable GetWebMenu(int parentId)
        {
            using (DbHelper dbHelper=AppUtils.CreateDbHelper())
            {
                // The parent id is bound as a parameter, so only the direct children of that menu
                // are returned, not the deeper levels.
                dbHelper.AddParameter("@parentId", parentId);
                DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM WebMenu WHERE parentId=@parentId");
                return dt;
            }
        }

        /// <summary>
        /// 获取桌面图标的数据
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public DataTable GetDeskIcon()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The inner join drops any icon whose MenuID has no WebMenu row, and it adds that
                // menu's Caption to each icon row.
                DataTable dt = dbHelper.ExecuteSQL("SELECT d.*,w.Caption FROM Win7_DeskIcon d INNER JOIN dbo.WebMenu w ON w.MenuID=d.MenuID ");
                return dt;
            }
        }

        /// <summary>
        /// 更新桌面图标的坐标
        /// </summary>
        /// <param name="xPoint"></param>
        /// <param name="yPoint"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool UpdateDesckIconPoint(int id,string etypeId, double xPoint,double yPoint)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The row must match both the icon ID and the Etypeid, so an icon id paired with
                // another etype changes nothing.
                String sql = "UPDATE Win7_DeskIcon SET XPoint=@XPoint,YPoint=@YPoint WHERE ID=@ID AND Etypeid=@Etypeid";
                dbHelper.AddParameter("@XPoint", xPoint);
                dbHelper.AddParameter("@YPoint", yPoint);
                dbHelper.AddParameter("@ID", id);
                dbHelper.AddParameter("@Etypeid", etypeId);
                
                // Returns true when at least one row was updated, and false when no icon matched
                // the id and etype pair.
                return dbHelper.ExecuteNonQuerySQL(sql) > 0;
            }
        }
        #endregion
    }
}
