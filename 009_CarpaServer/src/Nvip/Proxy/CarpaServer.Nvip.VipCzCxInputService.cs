/*
 * Points PageServiceProxy at the VipCzCxInputService endpoint and declares no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy{
public class VipCzCxInputServiceProxy : PageServiceProxy{
public VipCzCxInputServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzCxInputService.ajax"){
}
}
}
