/*
 * Page setup for a logged-in user's view of online users: it builds one data source from the page
 * parameters and puts it, and its count property, into the page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;


using ICSharpCode.SharpZipLib.Zip;
using CarpaServer.Base;

namespace CarpaServer.NewOA
{
    [NeedLogin]
    public class BBS_PersonalOnlineUserService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            BBS_PersonalUserOnlineDataSource userDataSource = new BBS_PersonalUserOnlineDataSource(PageParams);
            Context["UserOnlineList"] = userDataSource;
            Context["UserOnlineCount"]=userDataSource.UserOnlimeCount; 
        }
    } 
}
