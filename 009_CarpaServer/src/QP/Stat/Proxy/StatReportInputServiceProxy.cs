/*
 * Proxy for the StatReportInputService path exposing one list query, in both callback and
 * returning forms.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.QP.Stat.Proxy
{
    public class StatReportInputServiceProxy : PageServiceProxy
    {
        public StatReportInputServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Stat.StatReportInputService.ajax")
        { 
        }

        /// <summary>
        /// stypeids goes across as one string under the key stypeids; nothing here splits or checks
        /// it.
        /// </summary>
        public void GetListDataSource(string stypeids, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetListDataSource", new HashObject(new string[] { "stypeids" }, new Object[] { stypeids })
                , onSuccess, null);
        }
        /// <summary>
        /// Returns the untyped IList from Invoke directly rather than via a callback.
        /// </summary>
        public IList GetListDataSource(string stypeids)
        {
            return this.Invoke<IList>("GetListDataSource", new HashObject(new string[] { "stypeids" }, new Object[] { stypeids }));
        }
    }
}
