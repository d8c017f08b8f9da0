/*
 * Proxy for the StypeSalePlanEditService path covering lookup, search, save, modify and in-use
 * checks. Each call packs its arguments into a HashObject keyed by string literals and passes it
 * with the method name to the inherited Invoke. Only Search also has a blocking overload; every
 * other call returns its result through onSuccess.
 */
using System;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.SalePlan.Proxy{

    public class StypeSalePlanEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StypeSalePlanEditServiceProxy()
            : base("CarpaServer/CarpaServer.SalePlan.StypeSalePlanEditService.ajax")
        {
        }
        /// <summary>
        /// The result is typed as a non-generic IList, so the items are untyped objects that the
        /// callback must cast.
        /// </summary>
        public void getSaleTimeDetial(string timeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList > onSuccess)
        {
            this.Invoke<System.Collections.IList >("getSaleTimeDetial",new Carpa.Collections.HashObject(new string[]{"timeid"}, new object[]{timeid}), onSuccess, null);
        }

        /// <summary>
        /// Sends two strings under the keys usercodeOrfullname and dbtype. The overload below
        /// returns the IHashObject result directly.
        /// </summary>
        public void Search(string usercodeOrfullname, string dbtype, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject > onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("Search",new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname","dbtype"}, new object[]{usercodeOrfullname,dbtype}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("Search",new Carpa.Collections.HashObject(new string[]{"usercodeOrfullname","dbtype"}, new object[]{usercodeOrfullname,dbtype}));
        }

        /// <summary>
        /// The data object is sent under the key "data", just as in ModifyPlan. Only the method
        /// name literal tells the two calls apart.
        /// </summary>
        public void doSaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("doSaveData",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        public void ModifyPlan(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("ModifyPlan",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        /// <summary>
        /// Sends id and fullname as strings and yields a bool through onSuccess.
        /// </summary>
        public void saleplanifused(string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("saleplanifused",new Carpa.Collections.HashObject(new string[]{"id","fullname"}, new object[]{id,fullname}), onSuccess, null);
        }


    }}
