/*
 * Client proxy bound to the ProductQueryService ajax path in LendBorrow; it declares no operations
 * of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy
{
    public class ProductQueryServiceProxy : PageServiceProxy
    {
        public ProductQueryServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.ProductQueryService.ajax")
        {
        }
    }
}
