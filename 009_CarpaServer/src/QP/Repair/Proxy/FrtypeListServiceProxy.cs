/*
 * Wraps two remote operations, DelBaseInfo and CheckBaseInfo, each offered twice. One overload
 * passes a boolean result to a callback, and the other returns the boolean directly. Both
 * overloads in a pair build the same argument hash, so only how the result is delivered differs.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Repair.Proxy {
    public class FrtypeListServiceProxy : PageServiceProxy {
        public FrtypeListServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.FrtypeListService.ajax"){}
        public void DelBaseInfo(Carpa.Collections.IHashObject data,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("DelBaseInfo",new HashObject(new String[]{"data"},data),onSuccess,null);
        }
        public bool DelBaseInfo(Carpa.Collections.IHashObject data) {
            return base.Invoke<bool>("DelBaseInfo",new HashObject(new String[]{"data"},data));
        }
        /// <summary>
        /// Sends only the typeid string, under the key "typeid".
        /// </summary>
        public void CheckBaseInfo(string typeid,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckBaseInfo",new HashObject(new String[]{"typeid"},typeid),onSuccess,null);
        }
        public bool CheckBaseInfo(string typeid) {
            return base.Invoke<bool>("CheckBaseInfo",new HashObject(new String[]{"typeid"},typeid));
        }
    }
}
