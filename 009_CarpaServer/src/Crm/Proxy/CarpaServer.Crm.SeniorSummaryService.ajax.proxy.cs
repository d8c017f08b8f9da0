/*
 * Proxy for the SeniorSummaryService ajax path exposing one call, DeleteSchedule, which sends an
 * Int32 id and delivers a Boolean reply to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.Crm.Proxy
{
    public class SeniorSummaryServiceProxy : PageServiceProxy
    {
        public SeniorSummaryServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.SeniorSummaryService.ajax")
        {
        }
        public void DeleteSchedule(Int32 id,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            // The Int32 id is boxed into the Object array under the key "id".
            Invoke("DeleteSchedule",
                new HashObject(
                new String[]{"id"},
                new Object[]{id}),
                onSuccess,
                null);
        }
    }
}
