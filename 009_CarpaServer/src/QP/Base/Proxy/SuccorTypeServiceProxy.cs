/*
 * Exposes one remote operation, DelData, which sends typename and pycode under keys of the same
 * names. Its callback type takes no result value.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class SuccorTypeServiceProxy : PageServiceProxy {
        public SuccorTypeServiceProxy():base("CarpaServer/CarpaServer.QP.Base.SuccorTypeService.ajax"){}
        public void DelData(string typename,string pycode,WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("DelData",new HashObject(new String[]{"typename","pycode"},typename,pycode),onSuccess,null);
        }
    }
}
