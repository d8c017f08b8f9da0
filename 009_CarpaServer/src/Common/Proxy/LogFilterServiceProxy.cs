/*
 * Client proxy for the LogFilterService ajax path that offers Search in two forms: one hands the
 * IHashObject result to a callback, and the other returns it directly. Both send the operation
 * name Search with the same three named parameters, dbname, usercodeOrfullname and billtype.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class LogFilterServiceProxy : PageServiceProxy
    {
        public LogFilterServiceProxy() : base("CarpaServer/CarpaServer.Common.LogFilterService.ajax")
        {
        }
        public void Search(string dbname, string usercodeOrfullname, string billtype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string operationName = "Search";
            string[] paraNames = new string[] { "dbname", "usercodeOrfullname", "billtype" };
            object[] paraValues = new object[] { dbname, usercodeOrfullname, billtype };

            Invoke<IHashObject>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }

        /// <summary>
        /// Gives back the value of Invoke instead of using a callback. Its parameter names and
        /// their order must stay identical to the callback overload, so that both forms build the
        /// same request.
        /// </summary>
        public IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
        {
            string operationName = "Search";
            string[] paraNames = new string[] { "dbname", "usercodeOrfullname", "billtype" };
            object[] paraValues = new object[] { dbname, usercodeOrfullname, billtype };

            return Invoke<IHashObject>(operationName, new HashObject(paraNames, paraValues));
        }
    }
}
