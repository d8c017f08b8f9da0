/*
 * Proxy whose constructor only passes the ShowDataService ajax path to PageServiceProxy.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
public class ShowDataServiceProxy : PageServiceProxy
{
	public ShowDataServiceProxy() : base("CarpaServer/CarpaServer.Vch.ShowDataService.ajax")
	{
		
	}
}
}
