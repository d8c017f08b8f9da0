/*
 * Proxy for the DataTransfer_GdzcService ajax endpoint. Getsonid, removeBaseType and
 * FindIfHaveData each come as two overloads that make the same remote call with the same keys: one
 * hands the result to onSuccess, the other returns it. Save has only the handler form and yields
 * an int. Each HashObject pairs its key array with its value array by position, so both arrays
 * must keep the same length and order.
 */
using Carpa.Net;
using Carpa.Collections;
//引用Proxy 服务代理名 

namespace CarpaServer.Service.Proxy {
    /// <summary>数据迁移--固定资产</summary>
    public class DataTransfer_GdzcServiceProxy : PageServiceProxy {

        public DataTransfer_GdzcServiceProxy()
            : base("CarpaServer/CarpaServer.Service.DataTransfer_GdzcService.ajax") {
        }

        /// <summary>
        /// The keys "id" and "typeName" are literal strings, so renaming these C# parameters leaves
        /// the request unchanged.
        /// </summary>
        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("Getsonid", new HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }), onSuccess, null);
        }
        public string Getsonid(string id, string typeName) {
            return Invoke<string>("Getsonid", new HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }));
        }
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }), onSuccess, null);
        }
        public System.Collections.IList removeBaseType(string valueList, string tablename) {
            return Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }));
        }
        /// <summary>
        /// Both string arrays are sent whole as values under "arrayValue" and "arrayName"; the
        /// proxy does not check that their lengths match.
        /// </summary>
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }), onSuccess, null);
        }
        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName) {
            return Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }));
        }
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
