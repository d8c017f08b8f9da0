/*
 * Client proxy for the AddGongGaoService endpoint, with a single SendGg call whose boolean result
 * goes to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SysGongGao.Proxy
{
    public  class AddGongGaoServiceProxy:PageServiceProxy
    {
        #region  构造方法
        public AddGongGaoServiceProxy()
            : base("CarpaServer/CarpaServer.SysGongGao.AddGongGaoService.ajax")
        {

        }
        #endregion

        public void SendGg(string time, string store, string title, string content, string allstore, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Passes all five values, including time and allstore, as strings keyed by their
            // parameter names.
            base.Invoke("SendGg", new HashObject(new string[] { "time", "store", "title", "content", "allstore" }, new object[] { time, store, title, content, allstore }), onSuccess, null);
        }

    }
}
