/*
 * Proxy for the personal message detail service, with two callback-only operations that each
 * report a bool through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_PersonalMessageDetailServiceProxy : PageServiceProxy
    {
        public BBS_PersonalMessageDetailServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalMessageDetailService.ajax")
        {
        }
        /// <summary>
        /// 获取附件信息
        /// </summary>
        /// <param name="data">附件信息</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void GetAttachment(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The attachment data goes under "data", and the bool arrives only in the callback.
            this.Invoke<bool>("GetAttachment", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void SaveTo(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // SaveTo sends an empty HashObject, so nothing the caller holds is passed to the
            // remote operation by this call.
            this.Invoke<bool>("SaveTo", new HashObject(), onSuccess);
        }
    }
}
