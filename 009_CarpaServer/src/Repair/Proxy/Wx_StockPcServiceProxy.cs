/*
 * Declares three proxies for the Repair services; only WxPtypeStartEditServiceProxy adds a call,
 * and the other two just fix their paths.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Repair.Proxy
{
    public class Wx_StockPcServiceProxy: Carpa.Net.PageServiceProxy{
        public Wx_StockPcServiceProxy():base("CarpaServer/CarpaServer.Repair.Wx_StockPcService.ajax"){}
    }

    public class WxPtypeStartEditServiceProxy: Carpa.Net.PageServiceProxy{
        public WxPtypeStartEditServiceProxy():base("CarpaServer/CarpaServer.Repair.WxPtypeStartEditService.ajax"){}
        /// <summary>
        /// Nests obj under the key "obj" and passes the bool result to onSuccess; there is no form
        /// without a callback.
        /// </summary>
        public void Save(IHashObject obj,WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Save",new HashObject(new String []{"obj"},new Object []{obj}),onSuccess,null);
            
        }

    }

    public class RepairBillListServiceProxy: Carpa.Net.PageServiceProxy{
        public RepairBillListServiceProxy():base("CarpaServer/CarpaServer.Repair.RepairBillListService.ajax"){}
    }
}
