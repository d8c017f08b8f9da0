/* 该文件定义服务代理类
 * 保存代理类时系统将自动复制到客户端工程基础类库目录保证URL的正确性
 * 此为框架生成的 Proxy 文件，请在功能系统中使用该文件。
 * 该文件为框架生成，请不要更改这里的类名和方法名称；方法中的参数是可以删除的，是不建议添加或更改的。
 */
using System;

using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// Each method packs its parameters into a HashObject under keys equal to the parameter names
    /// and calls the inherited Invoke. Getsonid, removeBaseType and FindIfHaveData each have a
    /// callback overload and a blocking overload that returns the result of the generic Invoke.
    /// Save has only the callback form and reports an int. The methods keep no state between calls.
    /// </summary>
    public class DataTransfer_DtypeServiceProxy : PageServiceProxy
    {

        public DataTransfer_DtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Service.DataTransfer_DtypeService.ajax")
        {

        }
        public void Getsonid(string id, string typeName, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string initCode = "Getsonid";
            string[] initKey = new string[]{"id","typeName"};
            object[] initValue = new object[]{id,typeName};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Returns the string directly. It sends the same two entries, "id" then "typeName", as the
        /// callback overload.
        /// </summary>
        public string Getsonid(string id, string typeName)
        {
            string initCode = "Getsonid";
            string[] initKey = new string[]{"id","typeName"};
            object[] initValue = new object[]{id,typeName};
            return this.Invoke<string>(initCode, new HashObject(initKey, initValue));
        }
        public void removeBaseType(string valueList, string tablename, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            string initCode = "removeBaseType";
            string[] initKey = new string[]{"valueList","tablename"};
            object[] initValue = new object[]{valueList,tablename};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        public System.Collections.IList removeBaseType(string valueList, string tablename)
        {
            string initCode = "removeBaseType";
            string[] initKey = new string[]{"valueList","tablename"};
            object[] initValue = new object[]{valueList,tablename};
            return this.Invoke<System.Collections.IList>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// arrayValue and arrayName are each sent as a whole string array under one key, not spread
        /// into separate entries. The String type used for them is why the file imports System.
        /// </summary>
        public void FindIfHaveData(string dbname, String[] arrayValue, String[] arrayName, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string initCode = "FindIfHaveData";
            string[] initKey = new string[]{"dbname","arrayValue","arrayName"};
            object[] initValue = new object[]{dbname,arrayValue,arrayName};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
        /// <summary>
        /// Blocking form of FindIfHaveData. It sends the same three entries in the same order and
        /// returns the result as an IHashObject.
        /// </summary>
        public IHashObject FindIfHaveData(string dbname, String[] arrayValue, String[] arrayName)
        {
            string initCode = "FindIfHaveData";
            string[] initKey = new string[]{"dbname","arrayValue","arrayName"};
            object[] initValue = new object[]{dbname,arrayValue,arrayName};
            return this.Invoke<IHashObject>(initCode, new HashObject(initKey, initValue));
        }
        /// <summary>
        /// Sends one entry under "data" and hands the int result to onSuccess. There is no blocking
        /// overload.
        /// </summary>
        public void Save(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            string initCode = "Save";
            string[] initKey = new string[]{"data"};
            object[] initValue = new object[]{data};
            this.Invoke(initCode, new HashObject(initKey, initValue), onSuccess, null);
        }
    }

}
