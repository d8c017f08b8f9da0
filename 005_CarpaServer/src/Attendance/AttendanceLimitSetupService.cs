/*
 * Server side of the attendance policy setup page; it only runs the base PageService
 * initialization and has no web methods of its own.
 */
using System.Web;

using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.Attendance
{
    /// <summary>
    /// 考勤策略设置
    /// </summary>
    [NeedLogin]
    public class AttendanceLimitSetupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

        }
    }
}
