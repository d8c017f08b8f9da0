/*
 * Records either a missed punch or a leave request for an attendance record. The otype value
 * chooses which: "regist" means a punch and any other value means leave. Initialization sets the
 * caption and loads the leave reasons. ManualRegist saves through one of two stored procedures,
 * and GetManualRegist reads back the saved punch times for one record.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using System.CodeDom.Compiler;
using Galbenia.XiWa.Script;

namespace CarpaServer.Attendance
{
    [NeedLogin]
    public class AttendanceRegistService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // PageParams must contain otype, because a null value throws on ToString.
            Context["otype"] =  PageParams["otype"].ToString() == "regist" ? "补卡" : "请假";
            Context["leavereason"] = GetLeaveReason();
        }

        /// <summary>
        /// 获得考勤原因
        /// </summary>
        /// <returns></returns>
        public IHashObjectList GetLeaveReason()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select id,fullname from leavereason";
                return dbHelper.Select(sql);
            }

        }

        //保存补卡或请假
        [WebMethod]
        public void ManualRegist(IHashObject data)
        {
            
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Both procedures receive the attendance record ID and the logged-in user as
                // @etypeid; the employee being registered comes from data["employeeid"].
                dbHelper.AddParameter("@attendancetimeid", data["attendancetimeid"]);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
 
                if (data["otype"].ToString() == "regist")
                {
                    dbHelper.AddParameter("@registstarttime", data["registstarttime"]);
                    dbHelper.AddParameter("@registendtime", data["registendtime"]);
                    dbHelper.AddParameter("@registreason", data["registreason"]);
                    dbHelper.AddParameter("@datetime", data["date"]);
                    dbHelper.AddParameter("@employeeid", data["employeeid"]);

                    dbHelper.ExecuteNonQueryProcedure("Gp_SaveManualRegist");
                }
                else
                {
                    // In the leave branch, the selected reason's id is sent as @leavereasonid and
                    // the free text from registreason is sent as @leavereason.
                    dbHelper.AddParameter("@leavereasonid", data["leavereason"]);
                    dbHelper.AddParameter("@leavereason", data["registreason"]);
                    dbHelper.AddParameter("@datetime", data["date"]);
                    dbHelper.AddParameter("@employeeid", data["employeeid"]);
                    dbHelper.ExecuteNonQueryProcedure("Gp_SaveLeaveHandle");
                }
            }
        }

        [NeedSyncProxy]
        //获取补登考勤时间
        [WebMethod]
        public IHashObject GetManualRegist(string attendancetimeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@attendancetimeid", attendancetimeid);
                // Convert to varchar(8) keeps the first eight characters, so a time column such as
                // 08:30:00.0000000 comes back as "08:30:00". When no manualregist row exists, the
                // result is whatever SelectFirstRow returns for an empty query.
                string sql = "select Convert(varchar(8),registstarttime) as registstarttime,Convert(varchar(8),registendtime) as registendtime from manualregist where attendancetimeid=@attendancetimeid";
                return dbHelper.SelectFirstRow(sql);
            }
        }

    }
}
