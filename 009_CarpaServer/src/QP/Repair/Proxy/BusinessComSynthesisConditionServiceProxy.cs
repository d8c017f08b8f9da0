/*
 * Client proxy bound to the BusinessComSynthesisConditionService ajax path; it declares no calls
 * of its own beyond PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Repair.Proxy
{
    public class BusinessComSynthesisConditionServiceProxy : PageServiceProxy
    {
        public BusinessComSynthesisConditionServiceProxy() : base("CarpaServer/CarpaServer.QP.Repair.BusinessComSynthesisConditionService.ajax") { }

    }
}
