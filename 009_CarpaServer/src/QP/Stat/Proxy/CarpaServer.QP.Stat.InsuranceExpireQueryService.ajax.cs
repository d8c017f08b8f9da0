/*
 * A client-side proxy for a page service at a fixed path, offering one callback-style call that
 * fetches a list for a pager id.
 */
using System.Collections.Generic;
using System.Collections;
using System.Data.OleDb;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Stat.Proxy
{
    public class InsuranceExpireQueryServiceProxy : PageServiceProxy
    {
        public InsuranceExpireQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.InsuranceExpireQueryService.ajax") { }
        public void getAllDataTable(string PagerId, WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
        {
            // Sends the pager id under the key "PagerId" and hands the resulting list to onSuccess
            // instead of returning it.
            Invoke<global::System.Collections.IList>("getAllDataTable", new HashObject(new string[] { "PagerId" }, new object[] { PagerId }), onSuccess, null);
        }
    }
}
