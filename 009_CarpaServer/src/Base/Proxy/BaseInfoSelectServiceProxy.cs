using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.BaseInfoSelectService, as the client page that uses it calls it.
    /// </summary>
    public class BaseInfoSelectServiceProxy : PageServiceProxy
    {
        public BaseInfoSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.BaseInfoSelectService.ajax") { }
    }
}
