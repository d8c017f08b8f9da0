/*
 * Proxy for the VIP parameter service. Its single operation, Save, sends the whole parameter set
 * under "data" and reports a bool through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipParameterSetServiceProxy : PageServiceProxy
    {
        public VipParameterSetServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipParameterSetService.ajax")
        {
        }
        /// <summary>
        /// 保存所有参数设置内容
        /// </summary>
        /// <param name="data">参数集合</param>
        /// <param name="onSuccess">onSuccess(bool result)</param>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Save", new HashObject(
                new String[] { "data" },
                new Object[] { data }), onSuccess);
        }
    }
}
