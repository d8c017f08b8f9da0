/*
 * Page service for the e-shop goods selector. Initialization only places an
 * EshopLocalGoodsDataSource, built from the page parameters, in the context under
 * EshopGoodsDataSource.
 */
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.ShopExchange
{
    public class EshopGoodsSelectorService : PageService
    {
        /// <summary>
        /// 初始化
        /// 常用商品
        /// 搜索本地商品
        /// 搜索全国商品
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
           
            Context["EshopGoodsDataSource"] = new EshopLocalGoodsDataSource(this.PageParams);
        }
    }
}
