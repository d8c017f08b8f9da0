using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.RetailBill.Proxy
{
    /// <summary>
    /// The page service of the client's GetHangBill page (bills on hold).
    /// </summary>
    public class GetHangBillServiceProxy : PageServiceProxy
    {
        public GetHangBillServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.RetailBill.GetHangBillService.ajax")
        {
        }

        /// <summary>
        /// The lines of one bill on hold (mode, vchcode, ktypeid, vchtype).
        /// </summary>
        public void GetDetails(IHashObject paramHash, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetDetails", new HashObject(new string[] { "paramHash" }, new object[] { paramHash }), onSuccess, null);
        }
    }
}
