/*
 * Wraps EshopOrderDownloadService and EshopGoodsBaseInfoService. Both proxies expose VerifyStock
 * with the same key, ktypeids, yet each sends it to its own service address. Every method builds a
 * HashObject of its arguments under literal keys and gives it, with the method name, to the
 * inherited Invoke. Only GetGridData returns its result; the rest deliver theirs to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.ShopExchange.Proxy {
    public class EshopOrderDownloadServiceProxy : PageServiceProxy
    {
        public EshopOrderDownloadServiceProxy () : base ("CarpaServer/CarpaServer.ShopExchange.EshopOrderDownloadService.ajax") {}
        /// <summary>
        /// ktypeids travels as one string, and the int result goes to onSuccess.
        /// </summary>
        public void VerifyStock (string ktypeids, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("VerifyStock", new Carpa.Collections.HashObject(new string[] {"ktypeids"}, new object[] {ktypeids}), onSuccess, null);
        }
    }
    public class EshopGoodsBaseInfoServiceProxy : PageServiceProxy
    {
        public EshopGoodsBaseInfoServiceProxy () : base ("CarpaServer/CarpaServer.ShopExchange.EshopGoodsBaseInfoService.ajax") {}
        /// <summary>
        /// Sends a whole IHashObject under the key eshopid, while GetSakeType below sends a string
        /// under the same key.
        /// </summary>
        public void GetSaleType (Carpa.Collections.IHashObject eshopid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("GetSaleType", new Carpa.Collections.HashObject(new string[] {"eshopid"}, new object[] {eshopid}), onSuccess, null);
        }
        /// <summary>
        /// The goods classes of the shop (eshopid), as the page's class list shows them.
        /// </summary>
        public void GetSakeType (string eshopid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("GetSakeType", new Carpa.Collections.HashObject(new string[] {"eshopid"}, new object[] {eshopid}), onSuccess, null);
        }
        /// <summary>
        /// The shop's goods that the query names (queryParams), one row per goods.
        /// </summary>
        public System.Collections.IList GetGridData (Carpa.Collections.IHashObject queryParams) {
            return this.Invoke<System.Collections.IList>("GetGridData", new Carpa.Collections.HashObject(new string[] {"queryParams"}, new object[] {queryParams}));
        }
        /// <summary>
        /// Writes the goods' codes (list) to the shop (eshopid); the answer holds issuccess and msg.
        /// </summary>
        public void UpdateGoods (System.Collections.IList list, string eshopid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // list and eshopid are sent as two entries; the list is passed as given, not split
            // into one request per goods row.
            this.Invoke<Carpa.Collections.IHashObject>("UpdateGoods", new Carpa.Collections.HashObject(new string[] {"list", "eshopid"}, new object[] {list, eshopid}), onSuccess, null);
        }
        /// <summary>
        /// This is the same call and key as on EshopOrderDownloadServiceProxy, but it is aimed at
        /// this class's service address.
        /// </summary>
        public void VerifyStock (string ktypeids, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            this.Invoke<int>("VerifyStock", new Carpa.Collections.HashObject(new string[] {"ktypeids"}, new object[] {ktypeids}), onSuccess, null);
        }
    }
}
