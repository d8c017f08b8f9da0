using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.SelUserTypeService, as the client page that uses it calls it.
    /// </summary>
    public class SelUserTypeServiceProxy : PageServiceProxy
    {
        public SelUserTypeServiceProxy() : base("CarpaServer/CarpaServer.Base.SelUserTypeService.ajax") { }
    }
}
