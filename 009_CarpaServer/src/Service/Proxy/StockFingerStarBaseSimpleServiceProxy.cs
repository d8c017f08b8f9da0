/*
 * Wraps the Service StockFingerStarBaseSimpleService ajax path. Each method sends its arguments in
 * a HashObject keyed by parameter name to the server method of the same name. Callback overloads
 * return nothing and pass the result to onSuccess; the others return it straight from Invoke.
 * GetItemInfo, Add and NqtyRate have only the callback form. ItemProduct, GoodsNumProduct, Account
 * and GetValidDays have both forms.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class StockFingerStarBaseSimpleServiceProxy : PageServiceProxy
    {
        public StockFingerStarBaseSimpleServiceProxy()
            : base("CarpaServer/CarpaServer.Service.StockFingerStarBaseSimpleService.ajax")
        {
        }

        public void GetItemInfo(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetItemInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }

        /// <summary>
        /// The decimal rate is boxed into the object array alongside bdata, and the call yields an
        /// IHashObject.
        /// </summary>
        public void Add(IHashObject bdata, decimal rate, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("Add", new HashObject(new string[] { "bdata", "rate" }, new object[] { bdata, rate }), onSuccess, null);
        }

        public void ItemProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("ItemProduct", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }

        public bool ItemProduct(string ptypeid)
        {
            return this.Invoke<bool>("ItemProduct", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        public void GoodsNumProduct(string ptypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("GoodsNumProduct", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }

        public bool GoodsNumProduct(string ptypeid)
        {
            return this.Invoke<bool>("GoodsNumProduct", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        /// <summary>
        /// Account takes ktypeid rather than ptypeid, unlike the item checks around it, and returns
        /// a bool.
        /// </summary>
        public void Account(string ktypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Account", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
        }

        public bool Account(string ktypeid)
        {
            return this.Invoke<bool>("Account", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
        }

        /// <summary>
        /// NqtyRate yields a decimal, and only through the callback.
        /// </summary>
        public void NqtyRate(string ptypeid, WebServiceSucceedEventHandler<decimal> onSuccess)
        {
            this.Invoke<decimal>("NqtyRate", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
        }

        public void GetValidDays(string ptypeId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key here is ptypeId with a capital I, unlike the ptypeid key of the other calls,
            // so keep it as written in both overloads.
            this.Invoke<IHashObject>("GetValidDays", new HashObject(new string[] { "ptypeId" }, new object[] { ptypeId }), onSuccess, null);
        }

        public IHashObject GetValidDays(string ptypeId)
        {
            return this.Invoke<IHashObject>("GetValidDays", new HashObject(new string[] { "ptypeId" }, new object[] { ptypeId }));
        }

    }
}
