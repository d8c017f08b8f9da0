/*
 * Declares two proxies without calls of their own; each only gives the PageServiceProxy base its
 * CarpaServer.Stat service path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    public class StatTypeBuyListBaseServiceProxy: Carpa.Net.PageServiceProxy{
        public StatTypeBuyListBaseServiceProxy():base("CarpaServer/CarpaServer.Stat.StatTypeBuyListBaseService.ajax"){}
    }

    public class CgMonthFxChartServiceProxy: Carpa.Net.PageServiceProxy{
        public CgMonthFxChartServiceProxy():base("CarpaServer/CarpaServer.Stat.CgMonthFxChartService.ajax"){}
    }
}
