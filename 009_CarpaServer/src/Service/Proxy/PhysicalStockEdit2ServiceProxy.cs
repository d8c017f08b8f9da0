/*
 * Proxy for the PhysicalStockEdit2Service path. ItemProduct, GoodsNumProduct and Account each send
 * one id and get back a bool. SaveDate sends a list plus a title object and gets an int, and
 * GetItemInfo and GetValidDays give an IHashObject. Most of these come as a callback form and a
 * returning form that share the same method name and key; GetItemInfo has only the callback form.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class PhysicalStockEdit2ServiceProxy : PageServiceProxy
    {
        public PhysicalStockEdit2ServiceProxy():
            base("CarpaServer/CarpaServer.Service.PhysicalStockEdit2Service.ajax")
		{
		}


        /// <summary>
        /// sp_ptypeiswms
        /// </summary>
        /// <param name="onSuccess"></param>
        public void ItemProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Uses the single-pair HashObject constructor, so the request holds exactly one key,
            // "ptypeid".
            Invoke<bool>("ItemProduct", new HashObject("ptypeid",
                ptypeid), onSuccess);
        }

        public bool ItemProduct(string ptypeid)
        {
            // Returning form with the same single "ptypeid" key, giving the bool back to the
            // caller.
            return Invoke<bool>("ItemProduct", new HashObject("ptypeid",
                ptypeid));
        }
        /// <summary>
        /// GoodsNumProduct
        /// </summary>
        /// <param name="onSuccess"></param>
        public void GoodsNumProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Uses the same key and result type as ItemProduct but names the GoodsNumProduct
            // operation.
            Invoke<bool>("GoodsNumProduct", new HashObject("ptypeid",
                ptypeid), onSuccess);
        }

        public bool GoodsNumProduct(string ptypeid)
        {
            return Invoke<bool>("GoodsNumProduct", new HashObject("ptypeid",
                ptypeid));
        }
        /// <summary>
        /// 是否有财务月结
        /// </summary>
        /// <param name="onSuccess"></param>
        public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Keyed by "ktypeid" rather than a product id; the bool goes to onSuccess.
            Invoke<bool>("Account", new HashObject("ktypeid",
                ktypeid), onSuccess);
        }

        public bool Account(string ktypeid)
        {
            return Invoke<bool>("Account", new HashObject("ktypeid",
                ktypeid));
        }
        public void SaveDate(System.Collections.IList data, IHashObject title, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // data and title are sent side by side under their own keys, and the callback receives
            // an int.
            Invoke<int>("SaveDate", new HashObject(new string[] { "data", "title" }, new object[] { data, title }), onSuccess);
        }

        public int SaveDate(System.Collections.IList data, IHashObject title)
        {
            // Returning form of SaveDate that sends the same two keys and gives the int back
            // directly.
            return Invoke<int>("SaveDate", new HashObject(new string[] { "data", "title" }, new object[] { data, title }));
        }
        /// <summary>
        /// 获取商品表信息
        /// </summary>
        /// <param name="onSuccess"></param>
        public void GetItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Only this callback overload exists, so a caller needing the item info inline has no
            // returning form in this class.
            Invoke<IHashObject>("GetItemInfo", new HashObject("ptypeid", ptypeid), onSuccess);
        }

        public void GetValidDays(string ptypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key here is spelled "ptypeId" with a capital I, unlike the "ptypeid" key used by
            // the other methods in this class, and keys are sent exactly as written. A null is
            // passed as a fourth Invoke argument.
            this.Invoke<IHashObject>("GetValidDays", new HashObject(new string[] { "ptypeId" }, new object[] { ptypeId }), onSuccess, null);
        }


        public IHashObject GetValidDays(string ptypeId)
        {
            // Returning form with the same "ptypeId" key, called without the fourth argument.
            return this.Invoke<IHashObject>("GetValidDays", new HashObject(new string[] { "ptypeId" }, new object[] { ptypeId }));
        }
    }
}
