using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The service the goods page writes the interface log through when a saved bill is opened.
    /// </summary>
    public class BusineesChildProxy : PageServiceProxy
    {
        public BusineesChildProxy()
            : base("CarpaServer/CarpaServer.Bill.BusineesChild.ajax")
        {
        }

        /// <summary>Writes the interface log.</summary>
        public void InterfaceToLog(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("InterfaceToLog", new HashObject(), onSuccess);
        }
    }
}
