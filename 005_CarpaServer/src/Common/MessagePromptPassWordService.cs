/*
 * Page service that opens without login (NoNeedLogin); its Initialize runs only the base page
 * setup and it defines no web methods.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// 消息提醒密码验证类
    /// </summary>
    [NoNeedLogin()]
    public class MessagePromptPassWordService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
