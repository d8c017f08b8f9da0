/*
 * Proxy that only fixes the PriceRuleListShowPageService path and declares no methods.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class PriceRuleListShowPageServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceRuleListShowPageServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.PriceRuleListShowPageService.ajax")
        { }
    }
}
