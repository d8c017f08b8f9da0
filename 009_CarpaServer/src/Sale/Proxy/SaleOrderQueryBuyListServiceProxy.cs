/*
 * Proxies the remote SaleOrderQueryBuyListService with SetComplete and SetCompleteNo. Each sends
 * an orderids string and is offered with an int handler or as a call that returns the int.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
    using CarpaServer;

    public class SaleOrderQueryBuyListServiceProxy : PageServiceProxy
    {
        public SaleOrderQueryBuyListServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SaleOrderQueryBuyListService.ajax")
        {
        }

        public void SetComplete(string orderids, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // orderids is sent as a single string under the key orderids, and this proxy does no
            // splitting or checking of it.
            this.Invoke("SetComplete", new HashObject(new string[] { "orderids" }, new object[] { orderids }), onSuccess);
        }

        public int SetComplete(string orderids)
        {
            return this.Invoke<int>("SetComplete", new HashObject(new string[] { "orderids" }, new object[] { orderids }));
        }

        public void SetCompleteNo(string orderids, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // SetCompleteNo differs from SetComplete only in the operation name string passed to
            // Invoke.
            this.Invoke("SetCompleteNo", new HashObject(new string[] { "orderids" }, new object[] { orderids }), onSuccess);
        }

        public int SetCompleteNo(string orderids)
        {
            return this.Invoke<int>("SetCompleteNo", new HashObject(new string[] { "orderids" }, new object[] { orderids }));
        }
    }
}
