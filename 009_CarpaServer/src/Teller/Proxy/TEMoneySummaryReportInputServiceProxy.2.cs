using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.Teller.TEMoneySummaryReportInputService
    /// </summary>
    public class TEMoneySummaryReportInputServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public TEMoneySummaryReportInputServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneySummaryReportInputService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IHashObject GetFyearOrFperiod(IHashObject par)
        /// </summary>
        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// par is sent whole under the key "par". The result arrives asynchronously in
			// onSuccess.
			this.Invoke("GetFyearOrFperiod", new HashObject(new String[] { "par" }, new Object[] { par }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IHashObject GetFyearOrFperiod(IHashObject par)
        /// </summary>
        public IHashObject GetFyearOrFperiod(IHashObject par)
        {
			// This is the blocking counterpart of the callback form. It returns the IHashObject
			// directly.
			return this.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new String[] { "par" }, new Object[] { par }));
        }

    }
}
