/*
 * Points PageServiceProxy at the ArapAuditAccountDetailConditionService endpoint and declares no
 * remote calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
public class ArapAuditAccountDetailConditionServiceProxy : PageServiceProxy{
public ArapAuditAccountDetailConditionServiceProxy() : base("CarpaServer/CarpaServer.Account.ArapAuditAccountDetailConditionService.ajax"){
}
}
}
