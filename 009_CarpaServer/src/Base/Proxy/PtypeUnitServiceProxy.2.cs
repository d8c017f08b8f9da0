/*
 * Client-side proxy for the service path passed to the base constructor, with a single doDel call
 * that sends an id and takes a handler with no typed result.
 */
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Mapping;
using Carpa.Net.ClientService;
using Carpa.Service.Security;
using Carpa.Utils;


namespace CarpaServer.Base.Proxy
{
    public class PtypeUnitServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PtypeUnitServiceProxy()
            : base("CarpaServer/CarpaServer.Base.PtypeUnitService.ajax")
        {
        }

        public void doDel(int id, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("doDel", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess);
        }
    }
}
