/*
 * Proxy with one parameterless call, databind. It passes an empty HashObject to Invoke and
 * delivers an untyped IList to the callback, with no direct-return form.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.SalePlan.Proxy
{
    public class BatchCongigAllPlanServiceProxy : PageServiceProxy
    {
        public BatchCongigAllPlanServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.BatchCongigAllPlanService.ajax") { }     
        public void databind(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("databind",new HashObject(), onSuccess);
        }

    }
}
