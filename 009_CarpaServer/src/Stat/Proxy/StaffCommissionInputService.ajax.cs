/*
 * Proxy with one call, QueryData, which sends a single obj record and passes the int result to
 * onSuccess; there is no blocking form.
 */
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class StaffCommissionInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StaffCommissionInputServiceProxy() : base("CarpaServer/CarpaServer.Stat.StaffCommissionInputService.ajax") { }
        public void QueryData(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "QueryData";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            // The record goes under the key obj, matching the parameter name.
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
    }
}
