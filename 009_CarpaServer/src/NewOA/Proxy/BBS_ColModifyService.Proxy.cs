/*
 * Proxy for the BBS_ColModify service, built on OAUtilsClientServiceProxy rather than
 * PageServiceProxy. Its single operation, ModifyCatalog, sends the payload under the key "hash"
 * and passes no result value to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColModifyServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColModifyServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColModifyService.ajax")
        {
        }
        /// <param name="onSuccess">onSuccess()</param>
        public void ModifyCatalog(IHashObject hash, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("ModifyCatalog", new HashObject(
                new String[] { "hash" },
                new Object[] { hash }), onSuccess);
        }
    }
}
