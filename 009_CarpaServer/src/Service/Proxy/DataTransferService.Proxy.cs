/*
 * Client proxy for the DataTransferService address. Getsonid, removeBaseType and FindIfHaveData
 * each come in a callback form and a returning form, while Save has only a callback form. Every
 * method pairs a string array of keys with an object array of values by position and passes them
 * to Invoke under the remote method name.
 */
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class DataTransferServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public DataTransferServiceProxy() :
            base("CarpaServer/CarpaServer.Service.DataTransferService.ajax")
        { }//end public DataTransferServiceProxy()

        /// <summary>
        /// id and typeName are sent under keys of the same names, and the string result goes to
        /// onSuccess.
        /// </summary>
        public void Getsonid(string id, string typeName, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }), onSuccess, null);
        }

        public string Getsonid(string id, string typeName)
        {
            return Invoke<string>("Getsonid", new Carpa.Collections.HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }));
        }

        /// <summary>
        /// valueList is a single string rather than a collection and is sent alongside tablename;
        /// the reply is an untyped IList.
        /// </summary>
        public void removeBaseType(string valueList, string tablename, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("removeBaseType", new Carpa.Collections.HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }), onSuccess, null);
        }

        public System.Collections.IList removeBaseType(string valueList, string tablename)
        {
            return Invoke<System.Collections.IList>("removeBaseType", new Carpa.Collections.HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }));
        }

        /// <summary>
        /// Each string array is placed in the object array as a single value, so it travels as one
        /// entry under "arrayValue" or "arrayName".
        /// </summary>
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }), onSuccess, null);
        }

        public Carpa.Collections.IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName)
        {
            return Invoke<Carpa.Collections.IHashObject>("FindIfHaveData", new Carpa.Collections.HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }));
        }

        /// <summary>
        /// The data hash is nested under "data", and the int reply is available only through the
        /// callback.
        /// </summary>
        public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

    }//end public class DataTransferServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Service.Proxy
