/*
 * Proxy for the DataTransfer_YhService path, with the same set of calls and argument keys as
 * DataTransfer_AreaServiceProxy. Getsonid, removeBaseType and FindIfHaveData each come in a
 * handler form and in a form that returns its value, and Save comes only with a handler. Each
 * method zips its parameter names with their values into a HashObject. It then calls the matching
 * base.Invoke overload, chosen by whether a handler was supplied.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
    public class DataTransfer_YhServiceProxy : PageServiceProxy  {
        public DataTransfer_YhServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_YhService.ajax") {
        }
        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
            string methodName = "Getsonid";
            string[] argNames = new string[] { "id", "typeName" };
            object[] argValues = new object[] { id, typeName };
            // id and typeName go under keys of the same names, and the string result is passed to
            // onSuccess.
            base.Invoke<string>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public string Getsonid(string id, string typeName) {
            string methodName = "Getsonid";
            string[] argNames = new string[] { "id", "typeName" };
            object[] argValues = new object[] { id, typeName };
            // The form with no handler returns the string from base.Invoke to the caller.
            return base.Invoke<string>(methodName, new HashObject(argNames, argValues));
        }
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
            string methodName = "removeBaseType";
            string[] argNames = new string[] { "valueList", "tablename" };
            object[] argValues = new object[] { valueList, tablename };
            // The IList result arrives in onSuccess; this method returns nothing.
            base.Invoke<IList>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public IList removeBaseType(string valueList, string tablename) {
            string methodName = "removeBaseType";
            string[] argNames = new string[] { "valueList", "tablename" };
            object[] argValues = new object[] { valueList, tablename };
            // This form returns the same remote list directly instead of through a handler.
            return base.Invoke<IList>(methodName, new HashObject(argNames, argValues));
        }
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "FindIfHaveData";
            string[] argNames = new string[] { "dbname", "arrayValue", "arrayName" };
            // dbname, arrayValue and arrayName must stay in the same order as argNames, because
            // HashObject pairs them by index.
            object[] argValues = new object[] { dbname, arrayValue, arrayName };
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
            string methodName = "FindIfHaveData";
            string[] argNames = new string[] { "dbname", "arrayValue", "arrayName" };
            object[] argValues = new object[] { dbname, arrayValue, arrayName };
            // Same request as the handler form above, but the IHashObject comes back as the return
            // value.
            return base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues));
        }
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            string methodName = "Save";
            string[] argNames = new string[] { "data" };
            object[] argValues = new object[] { data };
            // data is sent whole under the key "data", and the int result is passed to onSuccess.
            base.Invoke<int>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
