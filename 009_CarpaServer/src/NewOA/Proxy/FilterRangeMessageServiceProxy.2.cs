/*
 * Routes this PageServiceProxy to the NewOA FilterRangeMessageService ajax path without declaring
 * any service calls.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class FilterRangeMessageServiceProxy : PageServiceProxy { 
        public FilterRangeMessageServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.FilterRangeMessageService.ajax")
        {
        }

    }
}
