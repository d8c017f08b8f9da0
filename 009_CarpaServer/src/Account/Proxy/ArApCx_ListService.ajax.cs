/*
 * Points a page service proxy at its server path; no calls are added here.
 */
namespace CarpaServer.Account.Proxy
{
    public class ArApCx_ListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ArApCx_ListServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApCx_ListService.ajax") { }
    }
}
