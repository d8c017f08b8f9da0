/*
 * Start page service. On load it chooses three code-and-label strings depending on whether the
 * user is a Jm operator. It also offers web methods that check a menu permission and write log
 * rows. HasAuthority grants everything to user 00000 and otherwise looks for a matching
 * employeePower row. The two AddEventLog overloads write to different tables, EventLog and syslog,
 * and each opens its own connection.
 */
namespace CarpaServer
{
    using Galbenia.Common;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using System;
    using System.Web;

    [NeedLogin]
    public class StartService : PageService
    {
        /// <summary>
        /// 设置页面的初始值
        /// </summary>
        public override void Initialize()
        {
           
            base.Initialize();
            // Each context value is a comma-joined code and label; only the code differs for Jm
            // operators.
            bool ISJMOP = AppUtils.UserInfo.IsJmOperator;
            Context["stockinfo"] = ISJMOP ? "31,存货仓库" : "17,存货仓库";
            Context["btypeinfo"] = ISJMOP ? "32,客户" : "14,客户";
            Context["atypeinfo"] = ISJMOP ? "36,会计科目" : "20,会计科目";
        }
        [WebMethod]
        [NeedSyncProxy]
        public bool HasAuthority(string limName)
        {
            int limValue=0;
            // User 00000 skips the database lookup entirely.
            if (AppUtils.UserInfo.UserID == "00000") return true;
            else
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                    db.AddParameter("@offset", limName);
                    // The query looks for an employeePower row with actionid 000 whose module has
                    // a webmenu offset equal to limName. The method returns true only when the
                    // query yields 1.
                    limValue = db.ExecuteIntSQL("select 1 from employeePower where etypeid=@etypeid and actionid='000' and moduleid in (select moduleid from webmenu where offset=@offset) ");
                }
            }
            return limValue == 1;
        }
        [WebMethod]
        public void AddEventLog(string eventId)
        {
            // Opens a connection from AppUtils.ConnectionString and hands it to WriteEventLog,
            // which does the insert.
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                WriteEventLog(db, eventId);
            }
        }
        /// <summary>
        /// Writes the event row on db's connection, which MainService.AddEventLog then asks for the
        /// new row's id.
        /// </summary>
        internal static void WriteEventLog(DbHelper db, string eventId)
        {
            string sql = @"INSERT INTO EventLog(EventDate,eTypeId,EventId,IP,Deleted)
                             VALUES(@eventDate,@eTypeId,@eventId,@ip,@deleted)";
            // The timestamp is the web server's local time, passed as a DateTime.
            db.AddParameter("@eventDate", DateTime.Now);
            db.AddParameter("@eTypeId", AppUtils.UserInfo.UserID);
            db.AddParameter("@eventId", eventId);
            // The client address comes from the current HTTP request, so HttpContext.Current must
            // be available when this runs.
            db.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
            db.AddParameter("@deleted", '0');
            db.ExecuteNonQuerySQL(sql);
        }
        /// <summary>
        /// 添加日志信息
        /// </summary>
        /// <param name="summary">日志描述</param>
        /// <param name="distinction">日志类型</param>
        /// <param name="offset">功能代码</param>
        [WebMethod]
        public void AddEventLog(string summary,string distinction, int offset)
        {
            string sql = @"insert into syslog (etypeid,dotime,summary,distinction,offset)
                             VALUES(@etypeid,@dotime,@summary,@distinction,@offset)";
            using (DbHelper db = new DbHelper(AppUtils.ConnectionString))
            {
                db.AddParameter("@etypeid", AppUtils.UserInfo.UserID);   //员工ID
                // Unlike EventLog, syslog receives the time as a formatted yyyy-MM-dd HH:mm:ss
                // string.
                db.AddParameter("@dotime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));  //日志时间
                db.AddParameter("summary", summary);             //日志描述
                db.AddParameter("@distinction", distinction);    //日志类型
                db.AddParameter("@offset", offset);              //功能代码
                db.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
