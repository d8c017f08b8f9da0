/*
 * Declares two proxies. The first extends GoodsBillServiceProxy with image and bill-index calls on
 * its own address, and the second only binds an address. Each call wraps a single caller-supplied
 * object under one key. GetImgList and LoadBillIndex also have direct forms that return Invoke's
 * result, while DelImg reports only through its handler.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy {
    public class InsuranceBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {

        public InsuranceBillServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Vch.InsuranceBillService.ajax") {
        }
        
        public void GetImgList(IHashObject _params, WebServiceSucceedEventHandler<IList> onSuccess) {
            // The key is the literal string _params, underscore included, and it is sent exactly
            // as written.
            Invoke<IList>("GetImgList", new HashObject(new string[]{"_params"},new object[]{_params}), onSuccess, null);
        }
        public IList GetImgList(IHashObject _params) {
            return Invoke<IList>("GetImgList", new HashObject(new string[]{"_params"},new object[]{_params}));
        }
        
        public void LoadBillIndex(IHashObject _params, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("LoadBillIndex", new HashObject(new string[]{"_params"},new object[]{_params}), onSuccess, null);
        }
        public IHashObject LoadBillIndex(IHashObject _params) {
            return Invoke<IHashObject>("LoadBillIndex", new HashObject(new string[]{"_params"},new object[]{_params}));
        }
        
        public void DelImg(IHashObject obj, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("DelImg", new HashObject(new string[]{"obj"},new object[]{obj}), onSuccess, null);
        }
    }
    public class carWashDetailServiceProxy : PageServiceProxy {

        public carWashDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Vch.carWashDetailService.ajax") {
        }

    }
}
