/*
 * Declares three proxies that add no calls. Each only hands PageServiceProxy a path naming the
 * LendBorrow service whose name matches its class name without the Proxy suffix, for example
 * ProductQueryServiceProxy to CarpaServer.LendBorrow.ProductQueryService.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.LendBorrow.Proxy
{
    public class ProductQueryServiceProxy: Carpa.Net.PageServiceProxy{
        public ProductQueryServiceProxy():base("CarpaServer/CarpaServer.LendBorrow.ProductQueryService.ajax"){}
    }

    public class LendBorrowSearchDetailServiceProxy: Carpa.Net.PageServiceProxy{
        public LendBorrowSearchDetailServiceProxy():base("CarpaServer/CarpaServer.LendBorrow.LendBorrowSearchDetailService.ajax"){}
    }

    public class DetailProductQueryServiceProxy: Carpa.Net.PageServiceProxy{
        public DetailProductQueryServiceProxy():base("CarpaServer/CarpaServer.LendBorrow.DetailProductQueryService.ajax"){}
    }
}
