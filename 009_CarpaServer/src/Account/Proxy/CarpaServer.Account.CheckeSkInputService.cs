/*
 * Points PageServiceProxy at the CheckeSkInputService endpoint and declares no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
public class CheckeSkInputServiceProxy : PageServiceProxy{
public CheckeSkInputServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckeSkInputService.ajax"){
}
}
}
