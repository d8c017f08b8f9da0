using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The bill pages' common service: the goods page's check of the online interface.
    /// </summary>
    public class BillComServiceProxy : PageServiceProxy
    {
        public BillComServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.BillComService.ajax")
        {
        }

        /// <summary>Runs the check of the online interface (its message, if any, is the system's HHMSG).</summary>
        public void HHOnlineInterFace(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("HHOnlineInterFace", new HashObject(), onSuccess);
        }
    }
}
