/*
 * Login-required page whose Initialize only binds a RepairCombQueryListDataSource, built from the
 * page parameters, into Context.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    //页面服务
    [NeedLogin]
    public class RepairCombQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //创建绑定源
            Context["RepairCombListDataSource"] = new RepairCombQueryListDataSource(PageParams);
        }
    }
}
