/*
 * Proxy for the ImportBillService ajax path with two operations. SaveOperatorConfig sends three
 * String settings and expects no typed result. GetGrid2Datasource sends page parameters and gets
 * an IList back, either through onSuccess or directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    public class ImportBillServiceProxy : PageServiceProxy
    {
        public ImportBillServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.ImportBillService.ajax")
        {
        }

        /// <summary>
        /// IsSumPType and IsImportPrice travel as Strings, not Booleans, so the caller chooses
        /// their text form. The non-generic handler gives onSuccess no result value.
        /// </summary>
        public void SaveOperatorConfig(
            String Url,
            String IsSumPType,
            String IsImportPrice,
            WebServiceSucceedEventHandler onSuccess)
        {
            Invoke(
                "SaveOperatorConfig",
                new HashObject(
                    new String[] { "Url", "IsSumPType", "IsImportPrice" },
                    new Object[] { Url, IsSumPType, IsImportPrice }),
                onSuccess,
                null);
        }
        public void GetGrid2Datasource(
            IHashObject pageParams,
            WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke(
                "GetGrid2Datasource",
                new HashObject(
                    new String[] { "pageParams" },
                    new Object[] { pageParams }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Direct form: returns the IList from Invoke&lt;IList&gt; as is, under the same
        /// "pageParams" key as the callback form.
        /// </summary>
        public IList GetGrid2Datasource(
            IHashObject pageParams)
        {
            return Invoke<IList>(
                "GetGrid2Datasource",
                new HashObject(
                    new String[] { "pageParams" },
                    new Object[] { pageParams }));
        }
    }
}
