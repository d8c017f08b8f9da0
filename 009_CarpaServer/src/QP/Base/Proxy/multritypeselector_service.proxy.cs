/*
 * Only binds QP_Selector_ServiceProxy to the CarpaServer.QP.Base.MultRITypeSelectorService.ajax
 * address and adds no calls.
 */
using System.Runtime.CompilerServices;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy {
    public class MultRITypeSelectorServiceProxy : QP_Selector_ServiceProxy {
        public MultRITypeSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Base.MultRITypeSelectorService.ajax") {
        }
    }
}
