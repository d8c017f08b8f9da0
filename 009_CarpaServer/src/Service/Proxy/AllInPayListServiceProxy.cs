using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Service.AllInPayListService
    /// </summary>
    public class AllInPayListServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public AllInPayListServiceProxy() : base("CarpaServer/CarpaServer.Service.AllInPayListService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public bool DeleteAllInPay(int id)
        /// </summary>
        public void DeleteAllInPay(int id, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
			// The Boolean result from DeleteAllInPay arrives asynchronously through onSuccess.
			this.Invoke("DeleteAllInPay", new HashObject(new String[] { "id" }, new Object[] { id }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public bool DeleteAllInPay(int id)
        /// </summary>
        public Boolean DeleteAllInPay(int id)
        {
			// This is the waiting form. It returns the Boolean result directly instead of through
			// a callback.
			return this.Invoke<Boolean>("DeleteAllInPay", new HashObject(new String[] { "id" }, new Object[] { id }));
        }

    }
}
