/*
 * Declares two proxies with no calls of their own; each only passes its QP.Nvip service path to
 * the PageServiceProxy base constructor.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipSelectorServiceProxy: Carpa.Net.PageServiceProxy{
        public VipSelectorServiceProxy():base("CarpaServer/CarpaServer.QP.Nvip.VipSelectorService.ajax"){}
    }

    public class VipDisappearDetailServiceProxy: Carpa.Net.PageServiceProxy{
        public VipDisappearDetailServiceProxy():base("CarpaServer/CarpaServer.QP.Nvip.VipDisappearDetailService.ajax"){}
    }
}
