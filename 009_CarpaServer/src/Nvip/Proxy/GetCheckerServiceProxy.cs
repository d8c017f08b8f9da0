/*
 * Declares a proxy for the GetCheckerService path with no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Nvip.Proxy
{
    public class GetCheckerServiceProxy:PageServiceProxy
    {
    	public GetCheckerServiceProxy() : base("CarpaServer/CarpaServer.Nvip.GetCheckerService.ajax") {}
    }
}
