/*
 * Passes the ItemBalanceDetailsService ajax path to PageServiceProxy and declares no operations.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class ItemBalanceDetailsServiceProxy : PageServiceProxy {
        public ItemBalanceDetailsServiceProxy() : base("CarpaServer/CarpaServer.Account.ItemBalanceDetailsService.ajax") {
        }
    }
}
