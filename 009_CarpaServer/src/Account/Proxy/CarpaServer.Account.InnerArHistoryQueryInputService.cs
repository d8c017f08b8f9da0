/*
 * Points PageServiceProxy at the InnerArHistoryQueryInputService endpoint and declares no calls of
 * its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
public class InnerArHistoryQueryInputServiceProxy : PageServiceProxy{
public InnerArHistoryQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Account.InnerArHistoryQueryInputService.ajax"){
}
}
}
