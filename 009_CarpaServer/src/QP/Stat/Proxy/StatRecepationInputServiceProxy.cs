/*
 * Two client proxies, for the StatRecepationInputService and IntercourseSettingEditService ajax
 * paths. Neither declares calls of its own, so both rely entirely on PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.QP.Stat.Proxy
{
    public class StatRecepationInputServiceProxy : PageServiceProxy
    {
        public StatRecepationInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatRecepationInputService.ajax") { }

    }
}

namespace CarpaServer.QP.Stat.Proxy
{
    public class IntercourseSettingEditServiceProxy : PageServiceProxy
    {
        public IntercourseSettingEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.IntercourseSettingEditService.ajax") { }

    }
}
