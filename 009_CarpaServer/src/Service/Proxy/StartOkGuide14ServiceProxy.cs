/*
 * Binds a page service proxy to the StartOkGuide14 service path and declares no remote operations
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy {
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Service.StartOkGuide14Service.ajax
    /// </summary>
    public class StartOkGuide14ServiceProxy : PageServiceProxy {
        public StartOkGuide14ServiceProxy() : base("CarpaServer/CarpaServer.Service.StartOkGuide14Service.ajax") { }
        

    }
}
