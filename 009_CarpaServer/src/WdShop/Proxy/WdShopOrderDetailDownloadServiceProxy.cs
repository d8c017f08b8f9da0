/*
 * Two client proxies for the WdShop ajax paths. WdShopOrderDetailDownloadService sends order data
 * to MakeWdBill and MakeBill, each offered with a callback and as a direct call returning a
 * string. It also sends a wdbillnumber to DeleteOrder. PtypeInfoDownloadService fetches a list
 * with no arguments and sends a list back, replying with a string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.WdShop.Proxy
{
    public class WdShopOrderDetailDownloadServiceProxy : PageServiceProxy
    {
        public WdShopOrderDetailDownloadServiceProxy() : base("CarpaServer/CarpaServer.WdShop.WdShopOrderDetailDownloadService.ajax") { }

        public void MakeWdBill(System.String order, WebServiceSucceedEventHandler<System.String> onSuccess) {
            base.Invoke<System.String>("MakeWdBill", new HashObject(new string[] { "order" },
                                    new object[] { order }), onSuccess);
        }
        public System.String MakeWdBill(System.String order) {
            return base.Invoke<System.String>("MakeWdBill", new HashObject(new string[] { "order" },
                                    new object[] { order }));
        }

        /// <summary>
        /// Three arguments of different types go into one HashObject under SaveData2, para and
        /// strCon, so the two arrays must keep that order in step.
        /// </summary>
        public void MakeBill(System.Collections.IList SaveData2, Carpa.Collections.IHashObject para, System.String strCon, WebServiceSucceedEventHandler<System.String> onSuccess) {
            base.Invoke<System.String>("MakeBill", new HashObject(new string[] { "SaveData2", "para", "strCon" },
                                    new object[] { SaveData2, para, strCon }), onSuccess);
        }
        public System.String MakeBill(System.Collections.IList SaveData2, Carpa.Collections.IHashObject para, System.String strCon) {
            return base.Invoke<System.String>("MakeBill", new HashObject(new string[] { "SaveData2", "para", "strCon" },
                                    new object[] { SaveData2, para, strCon }));
        }

        /// <summary>
        /// Only a callback form exists, and the Boolean reply is delivered to onSuccess.
        /// </summary>
        public void DeleteOrder(System.String wdbillnumber, WebServiceSucceedEventHandler<Boolean> onSuccess) {
            base.Invoke<Boolean>("DeleteOrder", new HashObject(new string[] { "wdbillnumber" },
                                    new object[] { wdbillnumber }), onSuccess);
        }

    }
}


namespace CarpaServer.WdShop.Proxy
{
    public class PtypeInfoDownloadServiceProxy : PageServiceProxy
    {
        public PtypeInfoDownloadServiceProxy() : base("CarpaServer/CarpaServer.WdShop.PtypeInfoDownloadService.ajax") { }

        /// <summary>
        /// Sends an empty HashObject, since this remote call passes no arguments.
        /// </summary>
        public void DoSyncDownPtype(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("DoSyncDownPtype", new HashObject(new string[] {},
                                    new object[] {  }), onSuccess);
        }

        /// <summary>
        /// The key "list" carries the whole list, and the reply comes back as a string.
        /// </summary>
        public void doSaveErpPtyp(System.Collections.IList list, WebServiceSucceedEventHandler<System.String> onSuccess) {
            base.Invoke<System.String>("doSaveErpPtyp", new HashObject(new string[] { "list" },
                                    new object[] { list }), onSuccess);
        }

    }
}
