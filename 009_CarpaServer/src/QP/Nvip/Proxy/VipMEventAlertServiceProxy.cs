/*
 * Proxy for the VipMEventAlertService path, with one callback-only call that fetches a list.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipMEventAlertServiceProxy : PageServiceProxy
    {
        public VipMEventAlertServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipMEventAlertService.ajax")
        {
        }

        /// <summary>
        /// PagerId is sent unchanged under the key PagerId, and the untyped IList result arrives
        /// through onSuccess.
        /// </summary>
        public void getAllDataTable(string PagerId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("getAllDataTable", new HashObject(new string[] { "PagerId" }, new Object[] { PagerId })
                , onSuccess, null);
        }
    }
}
