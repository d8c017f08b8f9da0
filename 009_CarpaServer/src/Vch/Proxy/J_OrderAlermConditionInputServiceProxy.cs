/*
 * Proxy for the J_OrderAlermConditionInputService ajax address; it only fixes the address handed
 * to PageServiceProxy.
 */
namespace CarpaServer.Vch.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;
    
    public class J_OrderAlermConditionInputServiceProxy: PageServiceProxy
    {
        public J_OrderAlermConditionInputServiceProxy() : 
                base("CarpaServer/CarpaServer.Vch.J_OrderAlermConditionInputService.ajax")
        {
        }
    }
}
