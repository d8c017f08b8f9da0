/*
 * Points PageServiceProxy at the ProfitDetailInputService endpoint and declares no remote calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.Components;

namespace CarpaServer.Account.Proxy{
public class ProfitDetailInputServiceProxy : PageServiceProxy{
public ProfitDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Account.ProfitDetailInputService.ajax"){
}
}
}
