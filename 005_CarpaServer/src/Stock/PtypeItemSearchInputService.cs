/*
 * Sets a notre default of 0 and tells the page whether cargo space is managed, using
 * UserConfig.mngcargospace.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class PtypeItemSearchInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //查询条件
            base.PageParams.CheckSetValue("notre", 0);
            base.Context["IsCargoSpace"] = UserConfig.mngcargospace;
        }
    }
}
