using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FrmQueryBillDist page.
    /// </summary>
    public class FrmQueryBillDistServiceProxy : PageServiceProxy
    {
        public FrmQueryBillDistServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FrmQueryBillDistService.ajax")
        {
        }

        /// <summary>
        /// Whether the distribution bill exists.
        /// </summary>
        public void IsHasDistNdx(int vchcode, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IsHasDistNdx", new[] { "vchcode" }, new object[] { vchcode }, onSuccess);
        }

        /// <summary>
        /// Deletes the distribution bill; "result" is 0 when done, else "retMsg" says why.
        /// </summary>
        public void DealDistBillDel(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DealDistBillDel", new[] { "param" }, new object[] { param }, onSuccess);
        }
    }
}
