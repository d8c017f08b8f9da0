/*
 * Derives from GoodsBillServiceProxy and adds thirteen parameterless list reads. Each one sends an
 * empty HashObject and delivers an untyped IList to onSuccess, so only the method-name string
 * given to Invoke tells them apart. None of them has a direct-return form, so their results can be
 * used only inside the callback.
 */
using System.Collections.Generic;
using Carpa.Net;
using System.Collections;
using Carpa.Collections;

namespace CarpaServer.Test.SQLiteDemo.Proxy
{
    public class SSaleOrderBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// The base here is GoodsBillServiceProxy, so this class also carries whatever calls that
        /// proxy defines, alongside the ones below.
        /// </summary>
        public SSaleOrderBillServiceProxy() : base("CarpaServer/CarpaServer.Test.SQLiteDemo.SSaleOrderBillService.ajax") { }     
        /// <summary>
        /// Here and in every method below, Invoke gets a separate string, so renaming the C# method
        /// does not change which method is requested.
        /// </summary>
        public void GetAtypeData(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetAtypeData",new HashObject(), onSuccess);
        }
        public void GetBillIndex(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetBillIndex",new HashObject(), onSuccess);
        }
        public void GetBtype(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetBtype",new HashObject(), onSuccess);
        }
        public void GetDepartment(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetDepartment",new HashObject(), onSuccess);
        }
        public void GetEmployee(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetEmployee",new HashObject(), onSuccess);
        }
        /// <summary>
        /// GetGoodsStocks and GetStock send identical empty arguments and differ only in the
        /// method-name string.
        /// </summary>
        public void GetGoodsStocks(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetGoodsStocks",new HashObject(), onSuccess);
        }
        public void GetInOutStocktable(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetInOutStocktable",new HashObject(), onSuccess);
        }
        /// <summary>
        /// GetOrderBill and GetOrderIndex send no bill or index argument, so this proxy plays no
        /// part in choosing which records come back.
        /// </summary>
        public void GetOrderBill(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetOrderBill",new HashObject(), onSuccess);
        }
        public void GetOrderIndex(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetOrderIndex",new HashObject(), onSuccess);
        }
        public void GetPtype(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetPtype",new HashObject(), onSuccess);
        }
        public void GetSaleBill(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetSaleBill",new HashObject(), onSuccess);
        }
        public void GetStock(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetStock",new HashObject(), onSuccess);
        }
        public void GetStype(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetStype",new HashObject(), onSuccess);
        }

    }
}
