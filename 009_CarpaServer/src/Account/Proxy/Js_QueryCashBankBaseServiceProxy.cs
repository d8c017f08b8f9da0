/*
 * Client proxy bound to the Js_QueryCashBankBaseService ajax path; it adds no operations beyond
 * what PageServiceProxy provides.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
    public class Js_QueryCashBankBaseServiceProxy : PageServiceProxy
    {
        public Js_QueryCashBankBaseServiceProxy() : base("CarpaServer/CarpaServer.Account.Js_QueryCashBankBaseService.ajax")
        {
        }
    }
}
