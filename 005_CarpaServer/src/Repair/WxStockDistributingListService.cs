/*
 * Page service that requires login and on initialization places a
 * WxStockDistributingListDataSource, built from the page parameters, into the context under the
 * matching key.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Repair
{
    /// <summary>
    /// 维修库存调拨从库
    /// </summary>
    [NeedLogin]
    public class WxStockDistributingListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["WxStockDistributingListDataSource"] = new WxStockDistributingListDataSource(PageParams);

        }
    }

}
