/*
 * Client proxy for the DataTransfer_AreaService path. It offers Getsonid, removeBaseType and
 * FindIfHaveData twice each: once with a handler that receives the result, and once returning the
 * result from base.Invoke<T> directly. Save exists only with a handler and yields an int. Every
 * method keeps no state. Each one packs its parameters into a HashObject keyed by parameter name
 * and hands that HashObject to the base class together with the method-name string.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Service.Proxy {
    public class DataTransfer_AreaServiceProxy : PageServiceProxy  {
        public DataTransfer_AreaServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_AreaService.ajax") {
        }
        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
            string methodName = "Getsonid";
            string[] argNames = new string[] { "id", "typeName" };
            object[] argValues = new object[] { id, typeName };
            // With this overload, the string result reaches only onSuccess.
            base.Invoke<string>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        /// <summary>
        /// This overload sends the same method name and keys as the one above but returns the
        /// string itself.
        /// </summary>
        public string Getsonid(string id, string typeName) {
            string methodName = "Getsonid";
            string[] argNames = new string[] { "id", "typeName" };
            object[] argValues = new object[] { id, typeName };
            return base.Invoke<string>(methodName, new HashObject(argNames, argValues));
        }
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
            string methodName = "removeBaseType";
            string[] argNames = new string[] { "valueList", "tablename" };
            object[] argValues = new object[] { valueList, tablename };
            // valueList is sent as a single string; any splitting of it into items does not happen
            // in this proxy.
            base.Invoke<IList>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public IList removeBaseType(string valueList, string tablename) {
            string methodName = "removeBaseType";
            string[] argNames = new string[] { "valueList", "tablename" };
            object[] argValues = new object[] { valueList, tablename };
            // This form returns the IList from base.Invoke instead of passing it to a handler.
            return base.Invoke<IList>(methodName, new HashObject(argNames, argValues));
        }
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string methodName = "FindIfHaveData";
            string[] argNames = new string[] { "dbname", "arrayValue", "arrayName" };
            // Both arrays are sent as separate values under their own keys. This proxy does not
            // check that they are non-null or that their lengths match.
            object[] argValues = new object[] { dbname, arrayValue, arrayName };
            base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
            string methodName = "FindIfHaveData";
            string[] argNames = new string[] { "dbname", "arrayValue", "arrayName" };
            object[] argValues = new object[] { dbname, arrayValue, arrayName };
            // This form sends the same request as the handler form above and returns the
            // IHashObject directly.
            return base.Invoke<IHashObject>(methodName, new HashObject(argNames, argValues));
        }
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            string methodName = "Save";
            string[] argNames = new string[] { "data" };
            object[] argValues = new object[] { data };
            // Save has no form that returns its value; its int result reaches the caller only
            // through onSuccess.
            base.Invoke<int>(methodName, new HashObject(argNames, argValues), onSuccess);
        }
    }
}
