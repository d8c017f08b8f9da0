/*
 * Declares two proxies with no calls of their own; each passes only its fixed .ajax service path,
 * built from the namespace and class name, to PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.GiveBill.Proxy
{
    public class PTypeGiveMeDetailServiceProxy: Carpa.Net.PageServiceProxy{
        public PTypeGiveMeDetailServiceProxy():base("CarpaServer/CarpaServer.GiveBill.PTypeGiveMeDetailService.ajax"){}
    }

    public class BTypeGiveListServiceProxy: Carpa.Net.PageServiceProxy{
        public BTypeGiveListServiceProxy():base("CarpaServer/CarpaServer.GiveBill.BTypeGiveListService.ajax"){}
    }
}
