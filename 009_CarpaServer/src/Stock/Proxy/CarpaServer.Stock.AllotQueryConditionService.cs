/*
 * Points PageServiceProxy at the AllotQueryConditionService endpoint and declares no further
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stock.Proxy{
public class AllotQueryConditionServiceProxy : PageServiceProxy{
public AllotQueryConditionServiceProxy() : base("CarpaServer/CarpaServer.Stock.AllotQueryConditionService.ajax"){
}
}
}
