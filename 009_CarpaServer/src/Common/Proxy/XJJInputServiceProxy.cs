using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the cash voucher input pages (XJJInputAction: one voucher;
    /// XJJInputMoreAction: a batch of vouchers).
    /// </summary>
    public class XJJInputServiceProxy : PageServiceProxy
    {
        public XJJInputServiceProxy()
            : base("CarpaServer/CarpaServer.Common.XJJInputService.ajax")
        {
        }

        /// <summary>Saves one voucher; the reply carries "result" (negative: refused) and "@errstr".</summary>
        public void SaveXJJ(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("SaveXJJ", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>Saves the vouchers of the grid with the form's data; the reply carries "result" (not 0: refused) and "@errstr".</summary>
        public void SaveXJJList(IHashObject data, System.Collections.IList list, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("SaveXJJList", new HashObject(new string[] { "data", "list" }, new object[] { data, list }), onSuccess);
        }
    }
}
