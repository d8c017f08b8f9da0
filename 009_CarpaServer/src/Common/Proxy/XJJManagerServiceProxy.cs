using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the cash voucher list (XJJManager).
    /// </summary>
    public class XJJManagerServiceProxy : PageServiceProxy
    {
        public XJJManagerServiceProxy()
            : base("CarpaServer/CarpaServer.Common.XJJManagerService.ajax")
        {
        }

        /// <summary>The voucher's state (-2: not found).</summary>
        public int ChechXJ(int xid)
        {
            return Invoke<int>("ChechXJ", new HashObject(new string[] { "xid" }, new object[] { xid }));
        }

        /// <summary>Deletes the voucher (-1: used already, -2: not found).</summary>
        public void DelXJInfo(int xid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke("DelXJInfo", new HashObject(new string[] { "xid" }, new object[] { xid }), onSuccess);
        }

        /// <summary>Voids the voucher (-1: used already, -2: not found).</summary>
        public void StopXJ(int xid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke("StopXJ", new HashObject(new string[] { "xid" }, new object[] { xid }), onSuccess);
        }
    }
}
