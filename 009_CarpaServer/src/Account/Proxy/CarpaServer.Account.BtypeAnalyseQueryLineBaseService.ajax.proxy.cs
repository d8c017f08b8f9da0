/*
 * Binds PageServiceProxy to the BtypeAnalyseQueryLineBaseService ajax path and adds no remote
 * calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class BtypeAnalyseQueryLineBaseServiceProxy : PageServiceProxy
    {
        public BtypeAnalyseQueryLineBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Account.BtypeAnalyseQueryLineBaseService.ajax")
        {
        }
    }
}
