using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Carpa.Suite;
using Galbenia.Web;
using CarpaServer.Mn.Repair;
using CarpaServer.QP.Auth;
using Galbenia.XiWa.Script;
using Galbenia.Web.Host;
using Galbenia.XiWa;


using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksums;
using CarpaServer.Base;
using Carpa.ACPackage;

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
            // The count is copied at this point. It reflects DoQuery only if the query has already
            // run.
            Context["UserOnlineCount"]=userDataSource.UserOnlimeCount; 
        }
    } 
}
