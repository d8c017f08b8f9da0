/*
 * Forwards calls to the remote AcSubjectAccountingItemCombinationReportDetailService, whose .ajax
 * address the constructor hands to PageServiceProxy. Each remote operation comes as a pair. One
 * overload takes an onSuccess handler and returns nothing. The other returns the value from
 * Invoke. Every call packs its arguments into a HashObject built from a names array and a values
 * array that are matched by index.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class AcSubjectAccountingItemCombinationReportDetailServiceProxy : PageServiceProxy
    {
        public AcSubjectAccountingItemCombinationReportDetailServiceProxy()
            : base("CarpaServer/CarpaServer.AC.AcSubjectAccountingItemCombinationReportDetailService.ajax")
        {
        }

        public void GetDataSource(Carpa.Collections.IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The string passed to Invoke picks the remote operation, not the C# method name, so
            // renaming this method leaves the call unchanged.
            this.Invoke<IList>("GetDataSource", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }), onSuccess);
        }

        public IList GetDataSource(Carpa.Collections.IHashObject queryParams)
        {
            return this.Invoke<IList>("GetDataSource", new HashObject(new string[] { "queryParams" }, new object[] { queryParams }));
        }

        public void GetVgid(string vgidName, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke("GetVgid", new HashObject(new string[] { "vgidName" }, new object[] { vgidName }), onSuccess);
        }

        public string GetVgid(string vgidName)
        {
            return this.Invoke<string>("GetVgid", new HashObject(new string[] { "vgidName" }, new object[] { vgidName }));
        }

        public void GetFperiodByDate(string date, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke("GetFperiodByDate", new HashObject(new string[] { "date" }, new object[] { date }), onSuccess);
        }

        public int GetFperiodByDate(string date)
        {
            return this.Invoke<int>("GetFperiodByDate", new HashObject(new string[] { "date" }, new object[] { date }));
        }

    }
}
