/*
 * Binds a page proxy to the SmsVipBatchSendSelectTemplateService ajax path and adds no calls of
 * its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.TorlenorSms.Proxy {
    public class SmsVipBatchSendSelectTemplateServiceProxy : PageServiceProxy {
        public SmsVipBatchSendSelectTemplateServiceProxy()
            : base("CarpaServer/CarpaServer.TorlenorSms.SmsVipBatchSendSelectTemplateService.ajax") { }
    }
}
