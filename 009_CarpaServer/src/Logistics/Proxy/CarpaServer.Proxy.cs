/*
 * Declares client proxies that reach server page services through the ajax endpoint path given to
 * the PageServiceProxy base, one of which sends data to the server's SetBankCard method and hands
 * its Boolean result to a callback.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.CarpaNet;

namespace CarpaServer.Logistics.Proxy
{
    public class PickingGoodsKPI_TreeServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Only binds the endpoint path; this proxy defines no calls of its own.
        /// </summary>
        public PickingGoodsKPI_TreeServiceProxy() : base("CarpaServer/CarpaServer.Logistics.PickingGoodsKPI_TreeService.ajax") {  }
    }
}

namespace CarpaServer.Base.Proxy
{
    ///<summary>POS银行卡支付方式配置</summary>
    public class PosBankCardSetServiceProxy : PageServiceProxy
    {
        public PosBankCardSetServiceProxy() : base("CarpaServer/CarpaServer.Base.PosBankCardSetService.ajax") {  }
        #region SetBankCard -> System.Boolean
        public void SetBankCard(IHashObject data, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            // The data is packed into a HashObject under the key "data", matching the method's
            // parameter name.
            this.Invoke<Boolean>("SetBankCard", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        #endregion
    }
}
