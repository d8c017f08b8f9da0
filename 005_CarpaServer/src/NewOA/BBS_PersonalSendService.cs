/*
 * Login-only page service for the new OA personal send page; Initialize only runs the base
 * initialization and sets no context values.
 */
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// BBS_PersonalSendService 
    /// 新OA个人发送
    /// </summary>
    [NeedLogin]
    public class BBS_PersonalSendService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
