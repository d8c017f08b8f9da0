using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.BarcodeSetService, as the client page that uses it calls it.
    /// </summary>
    public class BarcodeSetServiceProxy : PageServiceProxy
    {
        public BarcodeSetServiceProxy() : base("CarpaServer/CarpaServer.Base.BarcodeSetService.ajax") { }
    }
}
