/*
 * Proxy with one operation, CheckUserCodeIsExist, offered as a callback overload and a returning
 * overload. Both send the user code under the key "usercode" and yield a string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy
{
    public class ImportDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ImportDataServiceProxy()
            : base("CarpaServer/CarpaServer.WdShop.ImportDataService.ajax")
        { }
        /// <summary>
        /// Despite the yes-or-no name, both overloads type the result as string, not bool.
        /// </summary>
        public void CheckUserCodeIsExist(string usercode, WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke("CheckUserCodeIsExist", new HashObject(new string[] { "usercode" }, new object[] { usercode }), onSuccess, null);
        }
        public string CheckUserCodeIsExist(string usercode)
        {
            return base.Invoke<string>("CheckUserCodeIsExist", new HashObject(new string[] { "usercode" }, new object[] { usercode }));
        }
    }
}
