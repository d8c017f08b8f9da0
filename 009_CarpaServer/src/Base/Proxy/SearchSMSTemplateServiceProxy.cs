/*
 * Binds a PageServiceProxy to the SearchSMSTemplateService path and adds no methods of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class SearchSMSTemplateServiceProxy : PageServiceProxy
    {
        public SearchSMSTemplateServiceProxy():
            base("CarpaServer/CarpaServer.Base.SearchSMSTemplateService.ajax")
		{
		}
    }
}
