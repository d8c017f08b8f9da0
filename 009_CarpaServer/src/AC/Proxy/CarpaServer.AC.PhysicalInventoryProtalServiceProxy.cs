/*
 * A client-side wrapper for one ajax service. The constructor fixes the service path, and each
 * method forwards a single call by its method name, packing its arguments into a HashObject.
 * IfCanConnect comes in two forms: an asynchronous one that hands an IHashObject to a callback,
 * and a synchronous one that returns it. Save and CancelConnect exist only as callback forms.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.AC.TeStartPeriodServicePage
    /// </summary>
    public class TeStartPeriodServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The service path is named only here; the methods below pass just the remote method name.
        /// </summary>
        public TeStartPeriodServiceProxy() : base("CarpaServer/CarpaServer.AC.TeStartPeriodService.ajax")
        {
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.AC.TeStartPeriodService.ajax／IfCanConnect，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据(注：此属性为必填属性)</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void IfCanConnect(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key "data" is a fixed literal, so renaming the C# parameter leaves the sent key
            // unchanged; null fills the final Invoke argument.
            Invoke<IHashObject>("IfCanConnect", new HashObject(new string[]{"data"}, new object[] {data}), onSuccess, null);
        }
        
        /// <summary>
        /// 以同步方式调用CarpaServer.AC.TeStartPeriodService.ajax／IfCanConnect，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据(注：此属性为必填属性)</param>
        public IHashObject IfCanConnect(IHashObject data)
        {
            // Returns whatever Invoke<IHashObject> yields, with no check or conversion here.
            return Invoke<IHashObject>("IfCanConnect", new HashObject(new string[]{"data"}, new object[] {data}));
        }

        
        /// <summary>
        /// 以异步方式调用CarpaServer.AC.TeStartPeriodService.ajax／Save，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // bool is the result type handed to onSuccess; there is no synchronous Save.
            Invoke<bool>("Save", new HashObject(new string[]{"data"}, new object[] {data}), onSuccess, null);
        }
        
        /// <summary>
        /// 以异步方式调用CarpaServer.AC.TeStartPeriodService.ajax／CancelConnect，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="stypeid">要解除的外联对方账套类型id</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void CancelConnect(string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // stypeid goes out under the key "stypeid", and an int result reaches onSuccess.
            Invoke<int>("CancelConnect", new HashObject(new string[]{"stypeid"}, new object[] {stypeid}), onSuccess, null);
        }
    }
}
