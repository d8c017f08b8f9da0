/*
 * Declares two proxies that add no calls. Each hands PageServiceProxy a path whose service name
 * keeps the class name's casing, including the lower-case carWash.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
    public class CentChangeDetailServiceProxy: Carpa.Net.PageServiceProxy{
        public CentChangeDetailServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.CentChangeDetailService.ajax"){}
    }

    public class carWashDetailServiceProxy: Carpa.Net.PageServiceProxy{
        public carWashDetailServiceProxy():base("CarpaServer/CarpaServer.QP.Repair.carWashDetailService.ajax"){}
    }
}
