/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * Ac_ItemLineConditionService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class Ac_ItemLineConditionServiceProxy : PageServiceProxy
    {
        public Ac_ItemLineConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemLineConditionService.ajax")
        {
        }
    }
}
