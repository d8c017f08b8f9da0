/*
 * Client proxy for the A8NavBusinessService ajax path. It has two query methods with the same
 * shape. Each wraps one object under the key "obj" and hands an IHashObject reply to the callback.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NavUrl.Proxy {
    public class A8NavBusinessServiceProxy : PageServiceProxy {
        public A8NavBusinessServiceProxy()
            : base("CarpaServer/CarpaServer.NavUrl.A8NavBusinessService.ajax") { }
        /// <summary>
        /// The method name "Query1" is passed verbatim to Invoke, and the argument goes under the
        /// key "obj".
        /// </summary>
        public void Query1(Carpa.Collections.IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            Invoke<Carpa.Collections.IHashObject>("Query1", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "obj"
                    },new object []{
                        obj
                    }), onSuccess);
        }

        /// <summary>
        /// Same as Query1 except that the name "Query2" is sent, so the server picks a different
        /// operation for identical input.
        /// </summary>
        public void Query2(Carpa.Collections.IHashObject obj,Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            Invoke<Carpa.Collections.IHashObject>("Query2", 
                new Carpa.Collections.HashObject(
                    new string[]{
                        "obj"
                    },new object []{
                        obj
                    }), onSuccess);
        }
    }
}
