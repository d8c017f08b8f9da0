/*
 * Proxy with one call that sends five string settings through the non-generic Invoke and handler,
 * so no typed result is produced.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy 
{
    public class SelectRepairSendServiceProxy : PageServiceProxy 
    {
        public SelectRepairSendServiceProxy() :
            base("CarpaServer/CarpaServer.Common.SelectRepairSendService.ajax") 
        {
        }

        /// <summary>
        /// All five values, including begindate, are strings, and the five names and values must
        /// stay in the same order in both arrays.
        /// </summary>
        public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess) 
        {
            string __methodName = "SaveUserConfigData";
            string[] __paramNames = new string[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" };
            object[] __paramValues = new object[] { url, loadbilltype, begindate, loadbillstate, nflag };
            Invoke(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
