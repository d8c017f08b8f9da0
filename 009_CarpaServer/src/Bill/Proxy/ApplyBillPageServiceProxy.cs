using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ApplyBillPage page.
    /// </summary>
    public class ApplyBillPageServiceProxy : PageServiceProxy
    {
        public ApplyBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ApplyBillPageService.ajax")
        {
        }

        /// <summary>Whether the bill has not been accepted yet.</summary>
        public bool IsNotAccept(int vchcode)
        {
            return Invoke<bool>("IsNotAccept", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>Accepts the bill's rows ("erroNum": below zero, why it failed).</summary>
        public IHashObject UpdateDlyRation(IHashObject data)
        {
            return Invoke<IHashObject>("UpdateDlyRation", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
