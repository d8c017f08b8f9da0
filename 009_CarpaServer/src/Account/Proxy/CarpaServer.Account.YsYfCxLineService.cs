using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
/// <summary>
/// Proxy with no methods of its own; it only binds this endpoint.
/// </summary>
public class YsYfCxLineServiceProxy : PageServiceProxy{
public YsYfCxLineServiceProxy() : base("CarpaServer/CarpaServer.Account.YsYfCxLineService.ajax"){
}
}
}
