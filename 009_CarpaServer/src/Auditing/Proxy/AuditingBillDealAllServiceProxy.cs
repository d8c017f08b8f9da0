/*******************************************************************************
*** 文 件 名 : AuditingBillDealAllServiceProxy.cs
*** 功能描述 : 单据审核模块服务接口服务适配程序
            (服务路径：CarpaServer/CarpaServer.Auditing.AuditingBillDealAllService.ajax)
*** 完成日期 : 2022-11-18 14:17:24
*** 版    本 : v1.0
*******************************************************************************/

using System.Collections.Generic;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Auditing.Proxy
{
    /// <summary>
    /// Proxy for the AuditingBillDealAllService path; each method packs its arguments into a
    /// HashObject and passes them to the inherited Invoke.
    /// </summary>
    public class AuditingBillDealAllServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Fixes the service path that every call on this instance is sent to.
        /// </summary>
        public AuditingBillDealAllServiceProxy()
            : base("CarpaServer/CarpaServer.Auditing.AuditingBillDealAllService.ajax")
        {
        }

        public void BillAuditingDeal(IHashObject paramObject, IList gridData, int ptypeCheckResult, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The paramObject, the gridData list and the ptypeCheckResult int go out under
            // matching key names, and the reply is delivered to onSuccess as an IHashObject.
            this.Invoke<IHashObject>("BillAuditingDeal", new HashObject("paramObject"
                    , paramObject, "gridData"
                    , gridData, "ptypeCheckResult"
                    , ptypeCheckResult)
                , onSuccess, null);
        }

        /// <summary>
        /// 删除唯一inchecknum表中唯一性编码关联数据(单据编码重复)
        /// </summary>
        /// <param name="onSuccess"></param>
        public void DeleteUniqueCheck(int vchcode, bool isorder, WebServiceSucceedEventHandler onSuccess)
        {
            // The non-generic Invoke is used here, so onSuccess receives no typed result; vchcode
            // and isorder are the only values sent.
            this.Invoke("DeleteUniqueCheck", new HashObject("vchcode"
                , vchcode, "isorder"
                    , isorder)
                , onSuccess, null);
        }

        public void DeleteChecknumForZero(IList data, IHashObject Params, WebServiceSucceedEventHandler onSuccess)
        {
            // Callback form: the data list and the Params object are sent under their own keys,
            // and the handler gets no typed value.
            this.Invoke("DeleteChecknumForZero", new HashObject("data"
                , data, "Params"
                    , Params)
                , onSuccess, null);
        }
        public void DeleteChecknumForZero(IList data, IHashObject Params)
        {
            // Form without a handler: it issues the same request, and the method itself returns
            // nothing, so the caller sees no result.
            this.Invoke("DeleteChecknumForZero", new HashObject("data"
                , data, "Params"
                    , Params));
        }
    }
}
