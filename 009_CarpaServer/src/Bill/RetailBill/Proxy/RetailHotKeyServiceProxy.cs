using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailHotKey page (the retail bill's hot keys).
    /// </summary>
    public class RetailHotKeyServiceProxy : PageServiceProxy
    {
        public RetailHotKeyServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailHotKeyService.ajax")
        {
        }

        /// <summary>Whether retail sales have been recorded already.</summary>
        public bool HadPosData()
        {
            return Invoke<bool>("HadPosData", new HashObject());
        }

        /// <summary>Saves the hot keys of the form (with "hotkeydefstyle").</summary>
        public void UpdateHotKey(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("UpdateHotKey", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>Puts the default hot keys back.</summary>
        public void HotKeyDefaul(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke("HotKeyDefaul", new HashObject(), onSuccess);
        }
    }
}
