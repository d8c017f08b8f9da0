/*
 * For a login-protected page, copies the request bill number id and bill id from the page
 * parameters into the context, and calls CheckSetValue for notre with 0.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
	[NeedLogin]
    public class QuotePriceBillGoodsUsedHistory_InputService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            Context["requestbillnumberid"] = PageParams["requestbillnumberid"];
            Context["requestbillid"] = PageParams["requestbillid"];
            PageParams.CheckSetValue("notre", 0);
        }
	}
}
