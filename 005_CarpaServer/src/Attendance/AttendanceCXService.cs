/*
 * Sets up the attendance query page. Rows come from the Web_QueryAttendanceCX procedure,
 * registered as AttendanceCXDataSource, and the current user's id is passed as OperatorId. Totals
 * are taken over the listed summary fields, and rows go through
 * AttendanceCXXWDbPagerDataProcessor. The detail button's visibility follows
 * Limit.LIMIT_TIMEWORK_DATA_MX.
 */
using System;

using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using Galbenia.XiWa.Script;

namespace CarpaServer.Attendance
{
    /// <summary>
    ///  AttendanceCXService 生成于 RFC4High<br/>
    ///  考勤查询
    /// </summary>
    [NeedLogin]
    public class AttendanceCXService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "AttendanceCXDataSource";
            this.ProcedureName = "Web_QueryAttendanceCX";
          
            QueryParams["OperatorId"] = UserInfo.UserID;//屏蔽经理
            //共卡列表
            SummaryFields = "latecount,alltime,workallday,bingjia,shijia,nianjia,sangjia,chanjia,hunjia";

            this.PagerDataProcessor = new AttendanceCXXWDbPagerDataProcessor();
            //显示考勤详细按钮
            Context["showdetail"] = Limit.LIMIT_TIMEWORK_DATA_MX;
          
        }
    }

    

    #region AttendanceCXXWDbPagerDataProcessor

    /// <summary>
    /// 考勤查询数据加工处理类
    /// </summary>
    [Serializable]
    public class AttendanceCXXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// This override leaves the joined table as it is.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, System.Data.DataTable table)
        {
            

        }
    }
    #endregion
}
