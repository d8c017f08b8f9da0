/*
 * Proxy for a single remote call, delAutoSaveDraftBill, which sends one billguid string under the
 * key "billguid".
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy {
    public class SelectAutoSaveDraftBillServiceProxy : PageServiceProxy  {
        public SelectAutoSaveDraftBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectAutoSaveDraftBillService.ajax") {
        }
        public void delAutoSaveDraftBill(string billguid, WebServiceSucceedEventHandler onSuccess) {
            string methodName = "delAutoSaveDraftBill";
            string[] argNames = new string[] { "billguid" };
            object[] argValues = new object[] { billguid };
            // This is the non-generic Invoke with a non-generic handler, so the call asks for no
            // typed result, unlike the Invoke<T> calls elsewhere.
            base.Invoke(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
