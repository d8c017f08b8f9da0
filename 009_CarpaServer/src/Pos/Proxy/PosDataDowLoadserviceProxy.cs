/*
 * Client proxy for four calls on the PosDataDowLoadservice path. Each method puts its parameter
 * names and values into a HashObject, passes it with a method-name string to base.Invoke<T>, and
 * hands the typed result (IList, IHashObject or int) to onSuccess. Most calls take a database
 * string first. No state is kept between calls, so callers can use them in any order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy {
    public class PosDataDowLoadserviceProxy : PageServiceProxy  {
        public PosDataDowLoadserviceProxy() : base("CarpaServer/CarpaServer.Pos.PosDataDowLoadservice.ajax") {
        }
        public void Test(WebServiceSucceedEventHandler<IList> onSuccess) {
            // Test takes no arguments, so it sends an empty HashObject instead of building name
            // and value arrays.
            base.Invoke<IList>("Test", new HashObject(), onSuccess);
        }
        public void CacheData(string database, int kid, int posid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "CacheData";
            string[] argNames = new string[] { "database", "kid", "posid" };
            // kid and posid are ints boxed into the object array, and they line up with argNames
            // by position: database, kid, posid.
            object[] argValues = new object[] { database, kid, posid };
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public void GetSidByKid(string database, int kid, WebServiceSucceedEventHandler<int> onSuccess) {
            string methodName = "GetSidByKid";
            string[] argNames = new string[] { "database", "kid" };
            // The int result is handed to onSuccess through Invoke<int> and is not returned from
            // this method.
            object[] argValues = new object[] { database, kid };
            base.Invoke<int>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public void PosGetTable(string key, string tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
            string methodName = "PosGetTable";
            string[] argNames = new string[] { "key", "tablename" };
            // The key and tablename strings are sent as they are; the proxy does no check for null
            // or empty values.
            object[] argValues = new object[] { key, tablename };
            base.Invoke<IList>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
