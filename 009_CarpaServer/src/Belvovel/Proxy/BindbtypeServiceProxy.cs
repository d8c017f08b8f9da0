/*
 * Proxy with three operations, each offered as a callback overload and a returning overload that
 * build the same HashObject, so each pair differs only in how the result comes back.
 * RegisterAndBindMerchant takes a list and yields an IHashObject. BindMerchant takes one
 * IHashObject and yields a bool. CancelBindMerchant takes an IHashObject and yields an
 * IHashObject.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy
{
    public class BindbtypeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BindbtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.BindbtypeService.ajax")
        { }
        /// <summary>
        /// The list goes in as a non-generic IList under the key "list". Its items are passed as
        /// they are, with no check or copy made here.
        /// </summary>
        public void RegisterAndBindMerchant(IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("RegisterAndBindMerchant", new HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
        public IHashObject RegisterAndBindMerchant(IList list)
        {
            return base.Invoke<IHashObject>("RegisterAndBindMerchant", new HashObject(new string[] { "list" }, new object[] { list }));
        }
        /// <summary>
        /// AddbtypeServiceProxy.BindMerchant yields an IHashObject, but this one types the result
        /// as bool, so the two cannot be swapped without changing the caller.
        /// </summary>
        public void BindMerchant(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("BindMerchant", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        public bool BindMerchant(IHashObject data)
        {
            return base.Invoke<bool>("BindMerchant", new HashObject(new string[] { "data" }, new object[] { data }));
        }
        public void CancelBindMerchant(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("CancelBindMerchant", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        public IHashObject CancelBindMerchant(IHashObject data)
        {
            return base.Invoke<IHashObject>("CancelBindMerchant", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
