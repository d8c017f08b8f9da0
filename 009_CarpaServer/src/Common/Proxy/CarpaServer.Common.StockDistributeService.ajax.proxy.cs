/*
 * Proxy for the StockDistributeService ajax path with two lookups, GetPUserCode and
 * CheckIsService. Each takes one ptypeid and replies with a String. Both lookups come in a
 * callback form and a direct-return form, and the two forms build the same single-key HashObject.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.Common.Proxy
{
    public class StockDistributeServiceProxy : PageServiceProxy
    {
        public StockDistributeServiceProxy()
            : base("CarpaServer/CarpaServer.Common.StockDistributeService.ajax")
        {
        }
        public void GetPUserCode(
            String ptypeid,
            WebServiceSucceedEventHandler<String> onSuccess)
        {
            Invoke(
                "GetPUserCode",
                new HashObject(
                    new String[] { "ptypeid" },
                    new Object[] { ptypeid }),
                onSuccess,
                null);
        }
        /// <summary>
        /// Direct form: the String produced by Invoke&lt;String&gt; is returned as is.
        /// </summary>
        public String GetPUserCode(
            String ptypeid)
        {
            return Invoke<String>(
                "GetPUserCode",
                new HashObject(
                    new String[] { "ptypeid" },
                    new Object[] { ptypeid }));
        }
        /// <summary>
        /// CheckIsService answers with a String rather than a Boolean, and the proxy passes that
        /// text through without interpreting it.
        /// </summary>
        public void CheckIsService(
            String ptypeid,
            WebServiceSucceedEventHandler<String> onSuccess)
        {
            Invoke(
                "CheckIsService",
                new HashObject(
                    new String[] { "ptypeid" },
                    new Object[] { ptypeid }),
                onSuccess,
                null);
        }
        public String CheckIsService(
            String ptypeid)
        {
            return Invoke<String>(
                "CheckIsService",
                new HashObject(
                    new String[] { "ptypeid" },
                    new Object[] { ptypeid }));
        }
    }
}
