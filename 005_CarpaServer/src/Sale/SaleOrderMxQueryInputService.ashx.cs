/*
 * Login-gated page service that, after base setup, copies the querytype and billtype page
 * parameters into the context as strings, calling ToString on each directly.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Sale
{
    [NeedLogin]
    public   class SaleOrderMxQueryInputService : PageService
    {

        /// <summary>
        /// 初始化函数
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            base.Context["querytype"] = PageParams["querytype"].ToString();
            base.Context["billtype"] = PageParams["billtype"].ToString();
        }
         
    }
}
