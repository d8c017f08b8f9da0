/*
 * A proxy for one ajax service. SyncAccountInfo (key "obj", string result) and GetAccountIdentity
 * (key "data", IHashObject result) each have a callback form and a synchronous form. Save (key
 * "data", IHashObject result) is callback-only. Every call wraps its one IHashObject argument in a
 * one-entry HashObject.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.Base.Ac_BankLineEditServicePage
    /// </summary>
    public class Ac_BankLineEditServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The only place the service path appears in this class.
        /// </summary>
        public Ac_BankLineEditServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_BankLineEditService.ajax")
        {
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.Ac_BankLineEditService.ajax／SyncAccountInfo，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void SyncAccountInfo(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The key here is "obj", while the other two calls use "data"; keep each literal
            // exactly as written when editing.
            Invoke<string>("SyncAccountInfo", new HashObject(new string[]{"obj"}, new object[] {obj}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.Ac_BankLineEditService.ajax／SyncAccountInfo，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="obj">对象(注：此属性为必填属性)</param>
        public string SyncAccountInfo(IHashObject obj)
        {
            // Synchronous twin of the call above; returns the string from Invoke.
            return Invoke<string>("SyncAccountInfo", new HashObject(new string[]{"obj"}, new object[] {obj}));
        }

        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.Ac_BankLineEditService.ajax／Save，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Save has no synchronous overload, so its IHashObject result is reachable only in
            // onSuccess.
            Invoke<IHashObject>("Save", new HashObject(new string[]{"data"}, new object[] {data}), onSuccess, null);
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.Base.Ac_BankLineEditService.ajax／GetAccountIdentity，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void GetAccountIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Sends the same one-entry shape as Save, but under the method name
            // GetAccountIdentity.
            Invoke<IHashObject>("GetAccountIdentity", new HashObject(new string[]{"data"}, new object[] {data}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.Base.Ac_BankLineEditService.ajax／GetAccountIdentity，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据(注：此属性为必填属性)</param>
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            // Returns the IHashObject from Invoke without further handling.
            return Invoke<IHashObject>("GetAccountIdentity", new HashObject(new string[]{"data"}, new object[] {data}));
        }

        
    }
}
