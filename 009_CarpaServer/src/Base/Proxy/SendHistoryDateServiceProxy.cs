using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.SendHistoryDateService, as the client page that uses it calls it.
    /// </summary>
    public class SendHistoryDateServiceProxy : PageServiceProxy
    {
        public SendHistoryDateServiceProxy() : base("CarpaServer/CarpaServer.Base.SendHistoryDateService.ajax") { }
    }
}
