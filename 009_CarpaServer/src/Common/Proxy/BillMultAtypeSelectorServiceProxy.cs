/*
 * Wraps the BillMultAtypeSelectorService ajax endpoint so client code can call its server
 * operations like local methods. Each operation has two overloads. One passes an onSuccess handler
 * to the base Invoke and returns nothing. The other returns the result of Invoke directly. Both
 * overloads build the same request, a HashObject made from a names array and a values array listed
 * in matching order, so the two must be edited together. The class declares no fields, and its
 * only setup is the service path handed to the base constructor.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class BillMultAtypeSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// Passes the ajax service path to the base class; the operation name strings given to
        /// Invoke below are meant for that service.
        /// </summary>
        public BillMultAtypeSelectorServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.BillMultAtypeSelectorService.ajax")
        {
        }
        
        public void GetVipInfo(string vipcarno, string billstypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // Keep these names in the same order as the values array below: GetVipInfo("C01",
            // "11") pairs vipcarno with "C01" and billstypeid with "11".
            string[] names = new string[] { 
                    "vipcarno",
                    "billstypeid",
                 };
            object[] values = new object[] { 
                    vipcarno,
                    billstypeid,
                 };
            // This overload returns nothing, so the IHashObject result reaches the caller only
            // through onSuccess.
            base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new HashObject(names, values), onSuccess);
        }
        
        public Carpa.Collections.IHashObject GetVipInfo(string vipcarno, string billstypeid)
        {
            string[] names = new string[] { 
                    "vipcarno",
                    "billstypeid",
                 };
            object[] values = new object[] { 
                    vipcarno,
                    billstypeid,
                 };
            // Builds the identical request to the callback overload, but hands Invoke's result
            // back as the return value instead of to a handler.
            return ((Carpa.Collections.IHashObject)(base.Invoke<Carpa.Collections.IHashObject>("GetVipInfo", new HashObject(names, values))));
        }
        
        public void CheckIsSysCID(int cid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            string[] names = new string[] { 
                    "cid",
                 };
            object[] values = new object[] { 
                    cid,
                 };
            // Sends one key, cid; CheckIsSysCID(3, handler) builds names {"cid"} and values {3},
            // with the int boxed into the object array.
            base.Invoke<Carpa.Collections.IHashObject>("CheckIsSysCID", new HashObject(names, values), onSuccess);
        }
        
        public Carpa.Collections.IHashObject CheckIsSysCID(int cid)
        {
            string[] names = new string[] { 
                    "cid",
                 };
            object[] values = new object[] { 
                    cid,
                 };
            return ((Carpa.Collections.IHashObject)(base.Invoke<Carpa.Collections.IHashObject>("CheckIsSysCID", new HashObject(names, values))));
        }
        
        public void GetIsPay(int billNumberId, string billType, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            string[] names = new string[] { 
                    "billNumberId",
                    "billType",
                 };
            object[] values = new object[] { 
                    billNumberId,
                    billType,
                 };
            // Typed as bool, so onSuccess receives a Boolean; billNumberId stays an int and
            // billType a string in the values array.
            base.Invoke<bool>("GetIsPay", new HashObject(names, values), onSuccess);
        }
        
        public bool GetIsPay(int billNumberId, string billType)
        {
            string[] names = new string[] { 
                    "billNumberId",
                    "billType",
                 };
            object[] values = new object[] { 
                    billNumberId,
                    billType,
                 };
            // The object from Invoke is unboxed to bool here.
            return ((bool)(base.Invoke<bool>("GetIsPay", new HashObject(names, values))));
        }
        
        public void GetAccounIsUse(string nid, WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            string[] names = new string[] { 
                    "nid",
                 };
            object[] values = new object[] { 
                    nid,
                 };
            // The operation is identified by the string "GetAccounIsUse" as spelled here; renaming
            // the C# method leaves the request unchanged, but editing this string does not.
            base.Invoke<bool>("GetAccounIsUse", new HashObject(names, values), onSuccess);
        }
        
        public bool GetAccounIsUse(string nid)
        {
            string[] names = new string[] { 
                    "nid",
                 };
            object[] values = new object[] { 
                    nid,
                 };
            return ((bool)(base.Invoke<bool>("GetAccounIsUse", new HashObject(names, values))));
        }
        
        public void GetCouponTotal(string couponcode, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string[] names = new string[] { 
                    "couponcode",
                 };
            object[] values = new object[] { 
                    couponcode,
                 };
            // The coupon result comes back as a non-generic IList, so the handler must cast each
            // element itself.
            base.Invoke<System.Collections.IList>("GetCouponTotal", new HashObject(names, values), onSuccess);
        }
        
        public System.Collections.IList GetCouponTotal(string couponcode)
        {
            string[] names = new string[] { 
                    "couponcode",
                 };
            object[] values = new object[] { 
                    couponcode,
                 };
            return ((System.Collections.IList)(base.Invoke<System.Collections.IList>("GetCouponTotal", new HashObject(names, values))));
        }
    }
}
