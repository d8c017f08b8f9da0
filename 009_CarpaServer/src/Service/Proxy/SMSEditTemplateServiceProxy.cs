/*
 * Client-side proxy for the SMS template edit service. Each method wraps its template data in a
 * one-entry HashObject keyed "data". It passes that, with an operation name, to the inherited
 * Invoke, aimed at the service path given in the constructor. The string result reaches the caller
 * only through onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class SMSEditTemplateServiceProxy : PageServiceProxy
    {
        public SMSEditTemplateServiceProxy()
            : base("CarpaServer/CarpaServer.Service.SMSEditTemplateService.ajax")
        {
        }

        /// <summary>
        /// 保存短信模版
        /// </summary>
        public void SaveSMSTemplate(IHashObject data, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // The operation string "SaveSMSTemplate" is sent as written, so renaming the C# method
            // leaves the remote call unchanged.
            base.Invoke<String>("SaveSMSTemplate", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// 修改短信模版
        /// </summary>
        public void UpdateSMSTemplate(IHashObject data, WebServiceSucceedEventHandler<String> onSuccess)
        {
            // This differs from SaveSMSTemplate only in the operation string, so the same data
            // shape goes to two separate remote operations.
            base.Invoke<String>("UpdateSMSTemplate", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
