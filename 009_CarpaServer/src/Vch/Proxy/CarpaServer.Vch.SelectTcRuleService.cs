/*
 * Points PageServiceProxy at the SelectTcRuleService endpoint and declares no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy{
public class SelectTcRuleServiceProxy : PageServiceProxy{
public SelectTcRuleServiceProxy() : base("CarpaServer/CarpaServer.Vch.SelectTcRuleService.ajax"){
}
}
}
