/*
 * Exposes the page parameters to the page under the key "VipCard".
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch.Retail
{
    public class MoreCard_ListInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["VipCard"] = PageParams;
        }
    }
}
