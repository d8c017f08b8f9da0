/*
 * Binds QP_Selector_ServiceProxy, not PageServiceProxy, to the MultRITypeSelectorService ajax path
 * and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.UI;

namespace CarpaServer.QP.Base.Proxy
{
    public class MultRITypeSelectorServiceProxy : QP_Selector_ServiceProxy
    {
        public MultRITypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.MultRITypeSelectorService.ajax")
        {
        }
    }
}
