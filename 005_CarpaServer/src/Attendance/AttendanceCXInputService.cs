/*
 * Login-required page service whose only setup, after the base initialization, is CheckSetValue on
 * the page parameter notre with 0.
 */
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.Attendance
{
    [NeedLogin]
    public class AttendanceCXInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PageParams.CheckSetValue("notre", 0);
        }
    }
}
