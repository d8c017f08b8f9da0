namespace CarpaServer.Service.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class DataTransfer_BtypeServiceProxy : Carpa.Net.PageServiceProxy {
        
        /// <summary>
        /// Proxy for four remote calls on one ajax service. Getsonid, removeBaseType and
        /// FindIfHaveData each come in a handler form and a returning form that build the same
        /// request. Save exists only in handler form and yields an int through onSuccess. Arguments
        /// travel as a HashObject whose keys are written out as literal strings, so renaming a C#
        /// parameter does not rename the key.
        /// </summary>
        public DataTransfer_BtypeServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.DataTransfer_BtypeService.ajax") {
        }
        
        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
            // Two strings are sent, keyed "id" and "typeName" in matching order, and a string
            // reply is expected.
            base.Invoke<string>("Getsonid", new HashObject(new string[] {
                        "id",
                        "typeName"}, new object[] {
                        id,
                        typeName}), onSuccess, null);
        }
        
        public string Getsonid(string id, string typeName) {
            return base.Invoke<string>("Getsonid", new HashObject(new string[] {
                        "id",
                        "typeName"}, new object[] {
                        id,
                        typeName}));
        }
        
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // valueList travels as one string, not as an array, so several values have to be
            // combined by the caller. The reply is a non-generic IList.
            base.Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] {
                        "valueList",
                        "tablename"}, new object[] {
                        valueList,
                        tablename}), onSuccess, null);
        }
        
        /// <summary>
        /// Returns the same IList directly from Invoke instead of through a handler.
        /// </summary>
        public System.Collections.IList removeBaseType(string valueList, string tablename) {
            return base.Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] {
                        "valueList",
                        "tablename"}, new object[] {
                        valueList,
                        tablename}));
        }
        
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The two string arrays are each stored whole as a single value under their own keys.
            // This proxy does not check that they are non-null or that they have equal lengths.
            base.Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] {
                        "dbname",
                        "arrayValue",
                        "arrayName"}, new object[] {
                        dbname,
                        arrayValue,
                        arrayName}), onSuccess, null);
        }
        
        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
            // Same request as the handler form above; the IHashObject reply is returned directly.
            return base.Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] {
                        "dbname",
                        "arrayValue",
                        "arrayName"}, new object[] {
                        dbname,
                        arrayValue,
                        arrayName}));
        }
        
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            // The data hash is nested under "data", and the int reply is delivered only to
            // onSuccess, since this call has no returning overload.
            base.Invoke<int>("Save", new HashObject(new string[] {
                        "data"}, new object[] {
                        data}), onSuccess, null);
        }
    }
}
