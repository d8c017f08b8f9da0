/*
 * Login-required page that publishes a DiyHistoryList built on its parameters under list, plus
 * SysData.IfSType under ifstype.
 */
namespace CarpaServer.Test.DIYsys
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer;

    [NeedLogin]
    public class DiyHistoryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["list"] = new DiyHistoryList(base.PageParams);
            base.Context["ifstype"] = SysData.IfSType;
        }
    }
}
