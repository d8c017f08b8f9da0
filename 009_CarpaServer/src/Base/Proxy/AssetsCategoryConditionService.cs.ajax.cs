/*
 * Proxy with no calls of its own; it only binds PageServiceProxy to the
 * AssetsCategoryConditionService ajax path.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class AssetsCategoryConditionServiceProxy : PageServiceProxy
    {
        public AssetsCategoryConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetsCategoryConditionService.ajax")
        {
        }
    }
}
