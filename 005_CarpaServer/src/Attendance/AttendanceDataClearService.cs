/*
 * Backs the monthly attendance-data closing page. Initialize configures a paged query over a
 * stored procedure, filtered by the current operator. DelBill deletes the attendance records of
 * each selected month and stype. The two proxy-marked methods report whether the web host runs in
 * separate mode and start a data backup.
 */
using System.Collections;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;
using CarpaServer.Service;
using CarpaServer.Tray;

namespace CarpaServer.Attendance
{
    /// <summary>
    /// 考勤数据月结
    /// </summary>
    [NeedLogin]
    public class AttendanceDataClearService : XWDbQueryPageService
    {
        /// <summary>
        /// 初始化方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "AttendanceDataClearDataSource";
            this.ProcedureName = "Web_QueryAttendanceDataClear";
            // Adds the logged-in user's id to the procedure parameters for every query the page
            // runs.
            this.QueryParams["OperatorId"] = UserInfo.UserID;
        }

        /// <summary>
        /// 删除符合所选条件的数据
        /// </summary>
        /// <param name="monthlist">月份列表</param>
        [WebMethod]
        public void DelBill(IList monthlist)
        {
            // Each entry must be a HashObject holding monthofyear and stypeid, or the cast throws.
            // An empty list does nothing. Every month uses its own DbHelper, so months handled
            // before a failure have already been deleted.
            for (int i = 0; i < monthlist.Count; i++)
            {
                IHashObject queryPar = (HashObject)monthlist[i];
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@month", queryPar["monthofyear"]);
                    dbHelper.AddParameter("@stypeid", queryPar["stypeid"]);
                    dbHelper.ExecuteNonQueryProcedure("Gp_DelAttendanceTime");
                    
                }
            }
        }

        /// <summary>
        /// 检查是否是云时空的分离模式
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public bool IsWebHostSepre()
        {
            return TrayAppUtils.IsWebHostSep();
        }

        /// <summary>
        /// 数据备份
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public string backupData()
        {
            YearEnddbHelper year = new YearEnddbHelper();
            // Passes "end" and an empty string to the backup and returns the string that
            // backupData produces.
            return year.backupData("end", "");
        }
    }
}
