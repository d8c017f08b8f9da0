using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.ProduceQtyService, as the client page that uses it calls it.
    /// </summary>
    public class ProduceQtyServiceProxy : PageServiceProxy
    {
        public ProduceQtyServiceProxy() : base("CarpaServer/CarpaServer.Base.ProduceQtyService.ajax") { }
    }
}
