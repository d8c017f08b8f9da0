/*
 * Proxies the remote SelectAcPeriodService and offers only a handler-based GetDataSource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class SelectAcPeriodServiceProxy : PageServiceProxy
    {
        public SelectAcPeriodServiceProxy()
            : base("CarpaServer/CarpaServer.AC.SelectAcPeriodService.ajax")
        {
        }

        public void GetDataSource(int fyear, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The int fyear is boxed into the values array beside its key, and the handler's IList
            // matches the explicit Invoke type argument.
            this.Invoke<IList>("GetDataSource", new HashObject(new string[] { "fyear" }, new object[] { fyear }), onSuccess);
        }

    }
}
