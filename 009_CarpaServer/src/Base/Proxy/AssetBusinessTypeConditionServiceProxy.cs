/*
 * Proxy bound to the AssetBusinessTypeConditionService path. It adds no calls, leaving only what
 * the base class provides.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class AssetBusinessTypeConditionServiceProxy : PageServiceProxy
    {
        public AssetBusinessTypeConditionServiceProxy() : base("CarpaServer/CarpaServer.Base.AssetBusinessTypeConditionService.ajax")
        {
        }
    }
}
