/*
 * Points PageServiceProxy at the VipCzKhService endpoint and declares no calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Nvip.Proxy{
public class VipCzKhServiceProxy : PageServiceProxy{
public VipCzKhServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipCzKhService.ajax"){
}
}
}
