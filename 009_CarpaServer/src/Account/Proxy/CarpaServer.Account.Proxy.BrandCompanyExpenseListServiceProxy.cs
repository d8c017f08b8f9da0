/*
 * Binds a PageServiceProxy to the BrandCompanyExpenseListService ajax path and adds no operations
 * of its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class BrandCompanyExpenseListServiceProxy : PageServiceProxy
    {
        public BrandCompanyExpenseListServiceProxy( ) : base("CarpaServer/CarpaServer.Account.BrandCompanyExpenseListService.ajax")
        {
        }
    }
}
