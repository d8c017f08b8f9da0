/*
 * Client proxy for two calls on the PosPay path. test sends a database name and gets back a
 * string, and GetPosPayMsg sends an id and a database name and gets back a list. Both pass their
 * results only to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy {
    public class PosPayProxy : PageServiceProxy  {
        public PosPayProxy() : base("CarpaServer/CarpaServer.Pos.PosPay.ajax") {
        }
        public void test(string database, WebServiceSucceedEventHandler<string> onSuccess) {
            string methodName = "test";
            string[] argNames = new string[] { "database" };
            // The single database argument still travels inside a HashObject under the key
            // "database".
            object[] argValues = new object[] { database };
            base.Invoke<string>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public void GetPosPayMsg(string id, string database, WebServiceSucceedEventHandler<IList> onSuccess) {
            string methodName = "GetPosPayMsg";
            string[] argNames = new string[] { "id", "database" };
            // The argument order here is id then database, and argNames must keep that same order
            // for the pairing to hold.
            object[] argValues = new object[] { id, database };
            base.Invoke<IList>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
