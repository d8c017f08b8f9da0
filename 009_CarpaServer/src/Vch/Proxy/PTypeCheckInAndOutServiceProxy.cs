/*
 * Proxy for the PTypeCheckInAndOutService.ajax address, whose path uses the same lowercase vch as
 * this namespace. CheckData sends a decimal and a parameter object and yields an int. SaveData
 * sends two lists and the page parameters and yields a bool. CheckUniqueHasOut sends a unique code
 * with two objects. CheckData and CheckUniqueHasOut also have direct forms that take no handler.
 */
namespace CarpaServer.vch.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class PTypeCheckInAndOutServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PTypeCheckInAndOutServiceProxy() : 
                base("CarpaServer/CarpaServer.vch.PTypeCheckInAndOutService.ajax") {
        }
        
        /// <summary>
        /// diffNum is a decimal, so it is boxed into the object array alongside param. The int
        /// result reaches onSuccess.
        /// </summary>
        public void CheckData(decimal diffNum, Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "diffNum",
                    "param"};
            object[] __paramValues1 = new object[] {
                    diffNum,
                    param};
            base.Invoke("CheckData", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Direct form that returns the int from Invoke&lt;int&gt; instead of using a handler.
        /// </summary>
        public int CheckData(decimal diffNum, Carpa.Collections.IHashObject param) {
            string[] __paramNames2 = new string[] {
                    "diffNum",
                    "param"};
            object[] __paramValues2 = new object[] {
                    diffNum,
                    param};
            return base.Invoke<int>("CheckData", new Carpa.Collections.HashObject(__paramNames2, __paramValues2));
        }
        
        /// <summary>
        /// Sends list, pageParams and uniqueList under three keys in that order. Only the handler
        /// form exists, and it delivers a bool.
        /// </summary>
        public void SaveData(System.Collections.IList list, Carpa.Collections.IHashObject pageParams, System.Collections.IList uniqueList, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames3 = new string[] {
                    "list",
                    "pageParams",
                    "uniqueList"};
            object[] __paramValues3 = new object[] {
                    list,
                    pageParams,
                    uniqueList};
            base.Invoke("SaveData", new Carpa.Collections.HashObject(__paramNames3, __paramValues3), onSuccess, null);
        }
        
        /// <summary>
        /// Uses the non-generic handler. DlyNdxObj and PtypeObj keep their capitalised key names.
        /// </summary>
        public void CheckUniqueHasOut(string uniqueCode, Carpa.Collections.IHashObject DlyNdxObj, Carpa.Collections.IHashObject PtypeObj, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            string[] __paramNames4 = new string[] {
                    "uniqueCode",
                    "DlyNdxObj",
                    "PtypeObj"};
            object[] __paramValues4 = new object[] {
                    uniqueCode,
                    DlyNdxObj,
                    PtypeObj};
            base.Invoke("CheckUniqueHasOut", new Carpa.Collections.HashObject(__paramNames4, __paramValues4), onSuccess, null);
        }
        
        /// <summary>
        /// Direct form that calls the two-argument Invoke and returns nothing to the caller.
        /// </summary>
        public void CheckUniqueHasOut(string uniqueCode, Carpa.Collections.IHashObject DlyNdxObj, Carpa.Collections.IHashObject PtypeObj) {
            string[] __paramNames5 = new string[] {
                    "uniqueCode",
                    "DlyNdxObj",
                    "PtypeObj"};
            object[] __paramValues5 = new object[] {
                    uniqueCode,
                    DlyNdxObj,
                    PtypeObj};
            base.Invoke("CheckUniqueHasOut", new Carpa.Collections.HashObject(__paramNames5, __paramValues5));
        }
    }
}
