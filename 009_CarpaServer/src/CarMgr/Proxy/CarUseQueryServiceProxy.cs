/*
 * Binds to the remote CarUseQueryService path but adds no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;
 namespace CarpaServer.CarMgr.Proxy
{
public class CarUseQueryServiceProxy: PageServiceProxy
{
public CarUseQueryServiceProxy():base("CarpaServer/CarpaServer.CarMgr.CarUseQueryService.ajax"){}
}
}
