/*
 * PageServiceProxy subclass bound to the VipAddValuesQueryService path, declaring no remote calls
 * beyond inherited ones.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipAddValuesQueryServiceProxy : PageServiceProxy
    {
        public VipAddValuesQueryServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipAddValuesQueryService.ajax")
        {
        }
    }
}
