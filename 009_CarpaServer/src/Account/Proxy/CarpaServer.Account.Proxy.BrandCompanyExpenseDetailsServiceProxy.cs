/*
 * Binds a PageServiceProxy to the BrandCompanyExpenseDetailsService ajax path and declares no
 * operations of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class BrandCompanyExpenseDetailsServiceProxy : PageServiceProxy
    {
        public BrandCompanyExpenseDetailsServiceProxy( ) : base("CarpaServer/CarpaServer.Account.BrandCompanyExpenseDetailsService.ajax")
        {
        }
    }
}
