/*
 * Client proxy for the DtypeSalePlanEditService ajax path that forwards sale-plan requests: plan
 * times and their detail lists, index data, a search, saving and modifying plan data, and the
 * saleplanifused check. Every method builds a HashObject from an array of key names and an array
 * of values, then hands it to the inherited Invoke together with the remote method name. Search
 * and saleplanifused also have direct overloads that return the result instead of calling back.
 * The other calls reply only through their handler.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.SalePlan.Proxy
{

    public class DtypeSalePlanEditServiceProxy : PageServiceProxy
    {
        public DtypeSalePlanEditServiceProxy() : base("CarpaServer/CarpaServer.SalePlan.DtypeSalePlanEditService.ajax") { }

        /// <summary>
        /// The result arrives as a non-generic IList, so callers must cast its items themselves.
        /// </summary>
        public void getPlanTime(System.String stypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("getPlanTime", new HashObject(new string[] { "stypeid" },
                                    new object[] { stypeid }), onSuccess);
        }

        public void doSaveData(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("doSaveData", new HashObject(new string[] { "data" },
                                    new object[] { data }), onSuccess);
        }

        /// <summary>
        /// Both strings go under their own keys, and the two arrays must stay in the same order so
        /// that each key gets its value.
        /// </summary>
        public void Search(System.String usercodeOrfullname, System.String dbtype, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "dbtype" },
                                    new object[] { usercodeOrfullname, dbtype }), onSuccess);
        }
        public IHashObject Search(System.String usercodeOrfullname, System.String dbtype) {
            return base.Invoke<IHashObject>("Search", new HashObject(new string[] { "usercodeOrfullname", "dbtype" },
                                    new object[] { usercodeOrfullname, dbtype }));
        }

        /// <summary>
        /// Uses the non-generic handler, so no typed value is requested from the remote call.
        /// </summary>
        public void ModifyPlan(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("ModifyPlan", new HashObject(new string[] { "data" },
                                    new object[] { data }), onSuccess);
        }

        public void saleplanifused(System.String id, System.String fullname, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
            base.Invoke<System.Boolean>("saleplanifused", new HashObject(new string[] { "id", "fullname" },
                                    new object[] { id, fullname }), onSuccess);
        }
        public System.Boolean saleplanifused(System.String id, System.String fullname) {
            return base.Invoke<System.Boolean>("saleplanifused", new HashObject(new string[] { "id", "fullname" },
                                    new object[] { id, fullname }));
        }

        /// <summary>
        /// ifmodify is passed as a string, not a Boolean, exactly as the caller gives it.
        /// </summary>
        public void getPlanTimeDetial(System.String timeid, System.String ifmodify, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("getPlanTimeDetial", new HashObject(new string[] { "timeid", "ifmodify" },
                                    new object[] { timeid, ifmodify }), onSuccess);
        }

        public void getIndexDate(System.String splanid, System.String stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("getIndexDate", new HashObject(new string[] { "splanid", "stypeid" },
                                    new object[] { splanid, stypeid }), onSuccess);
        }

    }
}
