/*
 * Client proxy bound to the LendBorrowSearchDetailService ajax path; it adds no operations beyond
 * PageServiceProxy's own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy
{
    public class LendBorrowSearchDetailServiceProxy : PageServiceProxy
    {
        public LendBorrowSearchDetailServiceProxy() : base("CarpaServer/CarpaServer.LendBorrow.LendBorrowSearchDetailService.ajax")
        {
        }
    }
}
