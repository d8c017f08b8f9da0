/*
 * Wraps one remote call, GetPtypeAll, on the base class bound to this proxy's service path. The
 * caller's pageParams are sent under the key "pageParams", and the returned list reaches
 * onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy {
    public class PtypeSimpleSelectorServiceProxy : PageServiceProxy  {
        public PtypeSimpleSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.PtypeSimpleSelectorService.ajax") {
        }
        public void GetPtypeAll(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess) {
            string methodName = "GetPtypeAll";
            string[] argNames = new string[] { "pageParams" };
            // HashObject pairs names with values by position, so both arrays must keep the same
            // order.
            object[] argValues = new object[] { pageParams };
            base.Invoke<IList>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
