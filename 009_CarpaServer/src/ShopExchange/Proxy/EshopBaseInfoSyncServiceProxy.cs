/*
 * Proxy for the online shop base info sync service, with one call that downloads freight rules.
 */
namespace CarpaServer.ShopExchange.Proxy
{
    public class EshopBaseInfoSyncServiceProxy : Carpa.Net.PageServiceProxy
    {
        public EshopBaseInfoSyncServiceProxy() : base("CarpaServer/CarpaServer.ShopExchange.EshopBaseInfoSyncService.ajax") {}
        /// <summary>
        /// 方法描述：点击配送运费规则下载时，将商城配送运费规则表一对一转为我们商城的运费规则表
        /// 创建时间：2015-02-05
        /// </summary>
        /// <returns>IHashObject</returns>
        public void FreightDownload(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // The call takes no arguments, so an empty HashObject is sent, and the IHashObject
            // result goes to the callback.
            Invoke<Carpa.Collections.IHashObject>("FreightDownload", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
