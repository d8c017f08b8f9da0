using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.AssetsCheckService, as the client page that uses it calls it.
    /// </summary>
    public class AssetsCheckServiceProxy : PageServiceProxy
    {
        public AssetsCheckServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetsCheckService.ajax") { }
    }
}
