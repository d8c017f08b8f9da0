using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.HistoryPriceService, as the client page that uses it calls it.
    /// </summary>
    public class HistoryPriceServiceProxy : PageServiceProxy
    {
        public HistoryPriceServiceProxy() : base("CarpaServer/CarpaServer.Base.HistoryPriceService.ajax") { }
    }
}
