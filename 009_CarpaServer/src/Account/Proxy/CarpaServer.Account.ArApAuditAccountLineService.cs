using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Account.Proxy {
    /// <summary>
    /// Description of ArApListServiceDelegate.
    /// </summary>
    public class ArApAuditAccountLineServiceProxy : PageServiceProxy {

        /// <summary>
        /// Description of ArApListServiceDelegate.
        /// </summary>
        public ArApAuditAccountLineServiceProxy(): base("CarpaServer/CarpaServer.Account.ArApAuditAccountLineService.ajax") {
        }
    }
}
//END OF FILE
