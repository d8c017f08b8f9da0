/*
 * Proxy for the PriceProtectSetService path with one callback-only call that returns an int
 * through onSuccess.
 */
using System;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.PriceProtect.Proxy{

    public class PriceProtectSetServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceProtectSetServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetService.ajax")
        {
        }
        /// <summary>
        /// All six values, total and jf included, are sent as strings. This proxy converts none of
        /// them before Invoke.
        /// </summary>
        public void DealJfSet(string ntype, string nid, string title, string total, string jf, string comment, Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("DealJfSet",new Carpa.Collections.HashObject(new string[]{"ntype","nid","title","total","jf","comment"}, new object[]{ntype,nid,title,total,jf,comment}), onSuccess, null);
        }


    }}
