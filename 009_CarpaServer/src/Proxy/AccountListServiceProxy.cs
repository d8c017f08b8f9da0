/*
 * Client proxy for the AccountListService ajax path. GetAccountList has a callback form and a form
 * that returns the result. Both send the same three named arguments, plugname, appropriateversion
 * and selecttype, and both receive an IList.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy {
    public class AccountListServiceProxy : PageServiceProxy {
        public AccountListServiceProxy()
            : base("CarpaServer/CarpaServer.AccountListService.ajax") { }
        /// <summary>
        /// The three values go under keys matching their parameter names and in the same order. The
        /// resulting list is handed to onSuccess.
        /// </summary>
        public void GetAccountList(
            string plugname,
            string appropriateversion,
            int selecttype,Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("GetAccountList", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "plugname","appropriateversion","selecttype"
                    },new object []{
                        plugname,appropriateversion,selecttype
                    }), onSuccess);
        }

        /// <summary>
        /// Same request as the callback overload, but the IList from Invoke is returned to the
        /// caller directly.
        /// </summary>
        public System.Collections.IList GetAccountList(
            string plugname,
            string appropriateversion,
            int selecttype) {
            return Invoke<System.Collections.IList>("GetAccountList", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "plugname","appropriateversion","selecttype"
                    },new object []{
                        plugname,appropriateversion,selecttype
                    }));
        }
    }
}
