/*
 * Client proxy for the SuccorTypeService ajax path, exposing one remote call that answers only
 * through a callback.
 */
using System;
using System.Html;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Base.Proxy
{
    public class SuccorTypeServiceProxy : PageServiceProxy
    {
        public SuccorTypeServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.SuccorTypeService.ajax") { }

        /// <summary>
        /// Sends typename and pycode under their own keys; the untyped handler receives no typed
        /// result.
        /// </summary>
        public void DelData(System.String typename, System.String pycode, WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DelData", new HashObject(new string[] { "typename", "pycode" },
                                    new object[] { typename, pycode }), onSuccess);
        }

    }
}
