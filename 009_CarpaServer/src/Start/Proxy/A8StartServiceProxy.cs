/*
 * Client proxy for the A8StartService ajax path that forwards a set of remote calls: a report name
 * by flag, a navigation user config, saving a flag, authority checks, event logging, menu plug
 * info, and three list queries driven by a queryParams hash. Each method names the remote
 * operation as a string and packs its arguments into a HashObject for the inherited Invoke.
 * getReportName, HasAuthority and GetMenuPlugInfo also come as direct overloads that return the
 * value. The rest reply only through their success handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Start.Proxy
{
    public class A8StartServiceProxy : PageServiceProxy
    {
        public A8StartServiceProxy() : base("CarpaServer/CarpaServer.Start.A8StartService.ajax") { }

        /// <summary>
        /// flag goes into the value array as an Int32, whereas SavePersonFlag sends its flag as a
        /// string.
        /// </summary>
        public void getReportName(System.Int32 flag, WebServiceSucceedEventHandler<System.String> onSuccess) {
            base.Invoke<System.String>("getReportName", new HashObject(new string[] { "flag" },
                                    new object[] { flag }), onSuccess);
        }
        public System.String getReportName(System.Int32 flag) {
            return base.Invoke<System.String>("getReportName", new HashObject(new string[] { "flag" },
                                    new object[] { flag }));
        }

        public void getNavUserConfig(System.String colname, WebServiceSucceedEventHandler<System.String> onSuccess) {
            base.Invoke<System.String>("getNavUserConfig", new HashObject(new string[] { "colname" },
                                    new object[] { colname }), onSuccess);
        }

        public void SavePersonFlag(System.String flag, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("SavePersonFlag", new HashObject(new string[] { "flag" },
                                    new object[] { flag }), onSuccess);
        }

        /// <summary>
        /// Sends limName and gets a Boolean back through the callback; the direct overload below
        /// returns it instead.
        /// </summary>
        public void HasAuthority(System.String limName, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
            base.Invoke<System.Boolean>("HasAuthority", new HashObject(new string[] { "limName" },
                                    new object[] { limName }), onSuccess);
        }
        public System.Boolean HasAuthority(System.String limName) {
            return base.Invoke<System.Boolean>("HasAuthority", new HashObject(new string[] { "limName" },
                                    new object[] { limName }));
        }

        /// <summary>
        /// Uses the non-generic handler, so only success is signalled and no typed value is read.
        /// </summary>
        public void AddEventLog(System.String eventId, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("AddEventLog", new HashObject(new string[] { "eventId" },
                                    new object[] { eventId }), onSuccess);
        }

        /// <summary>
        /// Takes no arguments, so both arrays are empty and the HashObject carries no keys.
        /// </summary>
        public void GetMenuPlugInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("GetMenuPlugInfo", new HashObject(new string[] {},
                                    new object[] {  }), onSuccess);
        }
        public IHashObject GetMenuPlugInfo() {
            return base.Invoke<IHashObject>("GetMenuPlugInfo", new HashObject(new string[] {},
                                    new object[] {  }));
        }

        /// <summary>
        /// getSaleTop, getNavArTop and getCashBank share one shape: a queryParams hash goes in and
        /// an IList comes out through the callback.
        /// </summary>
        public void getSaleTop(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("getSaleTop", new HashObject(new string[] { "queryParams" },
                                    new object[] { queryParams }), onSuccess);
        }

        public void getNavArTop(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("getNavArTop", new HashObject(new string[] { "queryParams" },
                                    new object[] { queryParams }), onSuccess);
        }

        public void getCashBank(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList>("getCashBank", new HashObject(new string[] { "queryParams" },
                                    new object[] { queryParams }), onSuccess);
        }

    }
}
