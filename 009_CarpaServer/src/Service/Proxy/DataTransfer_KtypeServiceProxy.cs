/*
 * Wraps the DataTransfer_KtypeService endpoint so client code can call its remote operations as
 * ordinary methods. Each method packs its arguments into a HashObject keyed by string names and
 * passes that object, with the operation name, to the inherited Invoke. Getsonid, removeBaseType
 * and FindIfHaveData each come as a pair. One overload returns nothing and hands the typed result
 * to an onSuccess callback, and the other returns the result directly. Save has only the callback
 * form. The class keeps no state beyond the path passed to the base constructor.
 */
namespace CarpaServer.Service.Proxy {
    using System;
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Service.Proxy.DataTransfer_KtypeServiceProxy.
    /// </class>
    public class DataTransfer_KtypeServiceProxy : PageServiceProxy {

        /// <summary>
        /// The base receives a relative path naming the service class, and every Invoke call in
        /// this class is made through that base.
        /// </summary>
        public DataTransfer_KtypeServiceProxy() : base("CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax") {
        }
    
        /// <method name="Getsonid" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="System.String">
        public void Getsonid(System.String id, System.String typeName, WebServiceSucceedEventHandler<String> onSuccess) {
            // The string literals, not the C# parameter names, name the arguments sent, so
            // renaming a parameter changes nothing in the request while editing a literal does.
            // The names and values arrays are written in the same order and must stay aligned.
            this.Invoke<String>("Getsonid", new HashObject(new String[] { "id", "typeName" }, new Object[] { id, typeName }), onSuccess);
        }
        
        /// <method name="Getsonid" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="System.String">
        public String Getsonid(System.String id, System.String typeName) {
            // Same operation name and keys as the callback overload, but the caller gets the
            // String as the return value of Invoke instead of through onSuccess.
            return this.Invoke<String>("Getsonid", new HashObject(new String[] { "id", "typeName" }, new Object[] { id, typeName }));
        }
        
        /// <method name="removeBaseType" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="System.Collections.IList">
        public void removeBaseType(System.String valueList, System.String tablename, WebServiceSucceedEventHandler<IList> onSuccess) {
            // valueList and tablename are each sent as one string; the proxy does not split or
            // check them before the IList reply reaches onSuccess.
            this.Invoke<IList>("removeBaseType", new HashObject(new String[] { "valueList", "tablename" }, new Object[] { valueList, tablename }), onSuccess);
        }
        
        /// <method name="removeBaseType" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="System.Collections.IList">
        public IList removeBaseType(System.String valueList, System.String tablename) {
            return this.Invoke<IList>("removeBaseType", new HashObject(new String[] { "valueList", "tablename" }, new Object[] { valueList, tablename }));
        }
        
        /// <method name="FindIfHaveData" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="Carpa.Collections.IHashObject">
        public void FindIfHaveData(System.String dbname, System.String[] arrayValue, System.String[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // arrayValue and arrayName travel as two separate entries, and the proxy does not
            // check that their lengths match.
            this.Invoke<IHashObject>("FindIfHaveData", new HashObject(new String[] { "dbname", "arrayValue", "arrayName" }, new Object[] { dbname, arrayValue, arrayName }), onSuccess);
        }
        
        /// <method name="FindIfHaveData" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="Carpa.Collections.IHashObject">
        public IHashObject FindIfHaveData(System.String dbname, System.String[] arrayValue, System.String[] arrayName) {
            return this.Invoke<IHashObject>("FindIfHaveData", new HashObject(new String[] { "dbname", "arrayValue", "arrayName" }, new Object[] { dbname, arrayValue, arrayName }));
        }
        
        /// <method name="Save" version="0.0.0.0" namespace="CarpaServer.Service" url="CarpaServer/CarpaServer.Service.DataTransfer_KtypeService.ajax" returnType="System.Int32">
        public void Save(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // data is nested whole under the single key data. With no blocking overload, the Int32
            // result can only be read inside onSuccess.
            this.Invoke<Int32>("Save", new HashObject(new String[] { "data" }, new Object[] { data }), onSuccess);
        }
    }
    
}
