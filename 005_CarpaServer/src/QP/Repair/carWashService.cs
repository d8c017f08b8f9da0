/*
 * Gives a login-only page its data by placing a carWashBaseSource built from the page parameters
 * in Context under carWashBaseSource.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// 洗车工位
    /// </summary>
    [NeedLogin]
    public class carWashService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["carWashBaseSource"] = new carWashBaseSource(PageParams);
        }
    }
}
