/*
 * Proxy for VipSMSTemplateListService that sets a default template, deletes a template row and
 * refreshes template info.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class VipSMSTemplateListServiceProxy : PageServiceProxy
    {
        public VipSMSTemplateListServiceProxy()
            : base("CarpaServer/CarpaServer.Service.VipSMSTemplateListService.ajax")
        {
        }

        /// <summary>
        /// The id goes out as an int under the key "smsId", and the reply is read as an
        /// IHashObject.
        /// </summary>
        public void doSetDefaultBySmsId(int smsId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("doSetDefaultBySmsId", new HashObject(new string[]{"smsId"},new object[]{smsId}), onSuccess, null);
        }

        /// <summary>
        /// The whole row object is sent under one key, and the non-generic handler gets no typed
        /// result.
        /// </summary>
        public void delVipTemplate(IHashObject row, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("delVipTemplate", new HashObject(new string[]{"row"},new object[]{row}), onSuccess, null);
        }

        public void doRefreshTemplateInfo(WebServiceSucceedEventHandler onSuccess)
        {
            // Sends an empty HashObject because the remote call takes no arguments.
            Invoke("doRefreshTemplateInfo", new HashObject(), onSuccess, null);
        }
    }
}
