/*
 * Points a page service proxy at its server path; no calls are declared here.
 */
namespace CarpaServer.Vch.Proxy
{
    public class SelectPromoRuleBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SelectPromoRuleBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.SelectPromoRuleBillService.ajax") { }
    }
}
