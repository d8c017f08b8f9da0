/*
 * A proxy with two calls. HasAuthority sends a name under "limName" and yields a bool, in both
 * callback and synchronous forms. AddEventLog sends an event id under "eventId" through the
 * non-generic Invoke.
 */
using Carpa.Collections;

using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// 页面类:CarpaServer.StartServicePage
    /// </summary>
    public class StartServiceProxy : PageServiceProxy
    {
        public StartServiceProxy() : base("CarpaServer/CarpaServer.StartService.ajax")
        {
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.StartService.ajax／HasAuthority，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="limName">limName</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void HasAuthority(string limName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The bool reaches onSuccess; the key literal is spelled "limName" with exactly that
            // casing.
            Invoke<bool>("HasAuthority", new HashObject(new string[] { "limName" }, new object[] { limName }), onSuccess, null);
        }
        /// <summary>
        /// 以同步方式调用CarpaServer.StartService.ajax／HasAuthority，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="limName">limName(注：此属性为必填属性)</param>
        public bool HasAuthority(string limName)
        {
            // The synchronous form returns the bool from Invoke directly, so callers can branch on
            // it inline.
            return Invoke<bool>("HasAuthority", new HashObject(new string[] { "limName" }, new object[] { limName }));
        }
        /// <summary>
        /// 以异步方式调用CarpaServer.StartService.ajax／AddEventLog，更多帮助请查看<see cref="PageServiceProxy" />
        /// </summary>
        /// <param name="eventId">事件ID</param>
        /// <param name="onSuccess">成功回调函数</param>
        public void AddEventLog(string eventId, WebServiceSucceedEventHandler onSuccess)
        {
            // Uses the non-generic Invoke and handler, so no result type is declared for this
            // call.
            Invoke("AddEventLog", new HashObject(new string[] { "eventId" }, new object[] { eventId }), onSuccess, null);
        }
    }
}
