/*
 * Binds a page service proxy to its server path and declares no calls of its own.
 */
namespace CarpaServer.Account.Proxy
{
    public class AccountTimeDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AccountTimeDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountTimeDetailService.ajax") { }
    }
}
