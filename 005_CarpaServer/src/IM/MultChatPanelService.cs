/*
 * Page service marked NeedLogin that, after base setup, puts the logged-in user's connection
 * string into the page context under ConnectionString.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.IM
{
    [NeedLogin]
    public class MultChatPanelService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ConnectionString"] = UserInfo.ConnectionString;
        }
    }
}
