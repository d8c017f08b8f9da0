/*
 * Proxy for the DataTransfer_XjzhService path. Getsonid, removeBaseType and FindIfHaveData each
 * have a callback overload and a returning overload that send the same method name and keys, so
 * the caller can pick whichever fits how it wants the value. Save exists only in callback form and
 * reports an int. All arguments travel in a HashObject built from parallel key and value arrays.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class DataTransfer_XjzhServiceProxy : PageServiceProxy
    {
        public DataTransfer_XjzhServiceProxy():
            base("CarpaServer/CarpaServer.Service.DataTransfer_XjzhService.ajax")
		{
		}

        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // id and typeName go under keys of the same names, and the callback receives a string.
            Invoke<string>("Getsonid", new HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }), onSuccess);

        }

        public string Getsonid(string id, string typeName)
        {
            // Returning form with the same keys, handing the string straight back to the caller.
            return Invoke<string>("Getsonid", new HashObject(new string[] { "id", "typeName" }, new object[] { id, typeName }));
        }


        /// <summary>
        /// 根据特定的查询条件进行删除等操作的统一接口，将复杂问题封装到服务器实现
        /// </summary>
        /// <param name="valueList"></param>
        /// <param name="tablename"></param>
        /// <param name="onSuccess"></param>
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // valueList is sent as a single string rather than a collection. The result arrives as
            // a non-generic IList.
            Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }), onSuccess);
        }

        public System.Collections.IList removeBaseType(string valueList, string tablename)
        {
            // Returning form of removeBaseType that sends the same two keys.
            return Invoke<System.Collections.IList>("removeBaseType", new HashObject(new string[] { "valueList", "tablename" }, new object[] { valueList, tablename }));
        }

        /// <summary>
        /// 根据参数查询所在表的对应数据；
        /// </summary>
        /// <param name="dbname">;表名</param>
        /// <param name="arrayValue">;条件值数组</param>
        /// <param name="arrayName">;条件列名数组</param>
        /// <param name="onSuccess"></param>
        public void FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // arrayValue and arrayName travel as two separate string arrays under their own keys.
            // Nothing here checks that they have the same length.
            Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }), onSuccess);
        }

        public IHashObject FindIfHaveData(string dbname, string[] arrayValue, string[] arrayName)
        {
            // Returning form that sends the same three keys and gives back the IHashObject
            // directly.
            return Invoke<IHashObject>("FindIfHaveData", new HashObject(new string[] { "dbname", "arrayValue", "arrayName" }, new object[] { dbname, arrayValue, arrayName }));
        }

        public void Save(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Save calls base.Invoke, while the other methods here call the unqualified Invoke.
            // The payload is the IHashObject nested under "data", and the callback receives an
            // int.
            base.Invoke<int>("Save", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
