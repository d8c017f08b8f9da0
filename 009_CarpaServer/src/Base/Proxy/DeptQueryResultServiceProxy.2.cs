/*
 * Proxy offering Save and Delete for a query result page. Each call sends its arguments in a
 * HashObject and reports a bool through the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class DeptQueryResultServiceProxy : PageServiceProxy
    {

        public DeptQueryResultServiceProxy() :
            base("CarpaServer/CarpaServer.Base.DeptQueryResultService.ajax")
        {
        }
        
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "Save";
            string[] __paramNames = new string[] { "obj" };
            object[] __paramValues = new object[] { obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    
        /// <summary>
        /// Unlike Save, Delete also sends pagerId, added second in both arrays so names and values
        /// stay paired by position.
        /// </summary>
        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess) {
            string __methodName = "Delete";
            string[] __paramNames = new string[] { "obj", "pagerId" };
            object[] __paramValues = new object[] { obj, pagerId };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
