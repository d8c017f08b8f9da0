/*
 * Proxy with one call, DeleteSchedule, which sends an Int32 id under the key "id" and passes the
 * Boolean result to onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Crm.Proxy
{
    public class SeniorSummaryServiceProxy : PageServiceProxy
    {
        public SeniorSummaryServiceProxy() : base("CarpaServer/CarpaServer.Crm.SeniorSummaryService.ajax") { }     
        public void DeleteSchedule(System.Int32 id, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("DeleteSchedule", new HashObject(new string[]{"id"}, new object[]{id}), onSuccess);
        }

    }
}
