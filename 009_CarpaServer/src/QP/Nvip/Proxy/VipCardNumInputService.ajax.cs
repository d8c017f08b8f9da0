/*
 * Points a page service proxy at its server path; no calls are declared here.
 */
namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipCardNumInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipCardNumInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Nvip.VipCardNumInputService.ajax") { }
    }
}
