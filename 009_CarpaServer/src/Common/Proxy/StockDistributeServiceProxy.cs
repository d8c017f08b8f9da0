/*
 * Exposes two lookups keyed by ptypeid, GetPUserCode and CheckIsService, each in two forms. The
 * callback form passes the string result to onSuccess, and the direct form returns the string from
 * Invoke. Both forms build the same single-key HashObject, so a change to the key or method string
 * has to be made in both.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class StockDistributeServiceProxy : PageServiceProxy
    {
        public StockDistributeServiceProxy() : base("CarpaServer/CarpaServer.Common.StockDistributeService.ajax") { }     
        /// <summary>
        /// The key string "ptypeid" is what Invoke receives, so renaming the C# parameter leaves
        /// the request unchanged.
        /// </summary>
        public void GetPUserCode(System.String ptypeid, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("GetPUserCode", new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}), onSuccess);
        }
        /// <summary>
        /// Builds the same request as the overload above but returns the string from Invoke instead
        /// of calling onSuccess.
        /// </summary>
        public System.String GetPUserCode(System.String ptypeid)
        {
            return Invoke<System.String>("GetPUserCode", new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}));
        }
        public void CheckIsService(System.String ptypeid, WebServiceSucceedEventHandler<System.String> onSuccess)
        {
            Invoke<System.String>("CheckIsService", new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}), onSuccess);
        }
        /// <summary>
        /// Direct form of CheckIsService: the result is a string, not a Boolean, so callers compare
        /// its text.
        /// </summary>
        public System.String CheckIsService(System.String ptypeid)
        {
            return Invoke<System.String>("CheckIsService", new HashObject(new string[]{"ptypeid"}, new object[]{ptypeid}));
        }

    }
}
