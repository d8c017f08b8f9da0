/*
 * Client proxy for the CouponStypeInBillService ajax path. Unlike most proxies here, it derives
 * from CouponBillServiceProxy, so it also has that class's members. Each method builds a
 * HashObject from a key array and a value array, then passes it to Invoke with a typed callback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Coupon.Proxy {
    public class CouponStypeInBillServiceProxy : CouponBillServiceProxy {
        public CouponStypeInBillServiceProxy()
            : base("CarpaServer/CarpaServer.Coupon.CouponStypeInBillService.ajax") { }
        /// <summary>
        /// The key and value arrays pair by position: "rows" goes with rows and "usercode" with
        /// usercode. Swapping either order would send each value under the wrong name.
        /// </summary>
        public void Export(System.Collections.IList rows,string usercode,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("Export", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "rows","usercode"
                    },new object []{
                        rows,usercode
                    }), onSuccess);
        }

        /// <summary>
        /// The whole bill object is sent under the single key "bill", and the reply comes back to
        /// onSuccess as an IHashObject.
        /// </summary>
        public void SaveBill(Carpa.Collections.IHashObject bill,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            Invoke<Carpa.Collections.IHashObject>("SaveBill", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "bill"
                    },new object []{
                        bill
                    }), onSuccess);
        }

        /// <summary>
        /// Only the int billnumberId is sent. The loaded bill arrives as an IHashObject in
        /// onSuccess.
        /// </summary>
        public void LoadBill(int billnumberId,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            Invoke<Carpa.Collections.IHashObject>("LoadBill", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "billnumberId"
                    },new object []{
                        billnumberId
                    }), onSuccess);
        }
    }
}
