/*
 * Requires login and, on initialization, calls CheckSetValue on the page parameter notre with 0.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Web.SessionState;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class StockGoodsNumberinputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PageParams.CheckSetValue("notre", 0);
        }
        

       
    }
}
