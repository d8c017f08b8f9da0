/*
 * Wraps three Belvovel page services in proxies: one with two calls, one with no calls, and one
 * with a single call that takes no arguments. Every call packs its arguments into a HashObject,
 * each under its parameter's own name, and hands that object, the callback and null to the
 * inherited Invoke.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Belvovel.Proxy
{
    /// <summary>
    /// Proxy for the Belvovel supplier selector; it checks a binding and saves the mapping.
    /// </summary>
    public class BelvovelBtypeSelectServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BelvovelBtypeSelectServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BelvovelBtypeSelectService.ajax") { }

        /// <summary>
        /// The result reaches onSuccess as a bool, while Save below uses the untyped handler and
        /// delivers no result value.
        /// </summary>
        public void CheckBtypeIsBind(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("CheckBtypeIsBind", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);

        }

        /// <summary>
        /// 保存供应商与客户的对应关系
        /// </summary>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("Save", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess, null);

        }
    }
    public class UploadProducteInputServiceProxy: Carpa.Net.PageServiceProxy
    {
        public UploadProducteInputServiceProxy():base("CarpaServer/CarpaServer.Belvovel.UploadProducteInputService.ajax"){}
    }
    public class BtypeRelationServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BtypeRelationServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.BtypeRelationService.ajax") { }

        /// <summary>
        /// 转换供应商
        /// </summary>
        public void GetSuppliers(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends an empty HashObject because the call takes no arguments; the bool result goes
            // to onSuccess.
            this.Invoke<bool>("GetSuppliers", new HashObject(), onSuccess, null);

        }
    }
}
