using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's RetailRePrint page (reprinting a retail receipt).
    /// </summary>
    public class RetailRePrintServiceProxy : PageServiceProxy
    {
        public RetailRePrintServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.RetailRePrintService.ajax")
        {
        }

        /// <summary>
        /// The current POS's last bill, or the bill with serial number lsh.
        /// </summary>
        public void GetRetailBill(bool isCurPos, string lsh, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetRetailBill", new HashObject(new string[] { "isCurPos", "lsh" }, new object[] { isCurPos, lsh }), onSuccess, null);
        }

        /// <summary>
        /// The points a bill earned.
        /// </summary>
        public IHashObject GetIntegralDetail(string vchcode, string vchtype)
        {
            return Invoke<IHashObject>("GetIntegralDetail", new HashObject(new string[] { "vchcode", "vchtype" }, new object[] { vchcode, vchtype }));
        }
    }
}
