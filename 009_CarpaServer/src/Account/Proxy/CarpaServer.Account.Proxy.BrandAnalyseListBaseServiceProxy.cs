/*
 * Binds a PageServiceProxy to the BrandAnalyseListBaseService ajax path and adds no operations of
 * its own.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class BrandAnalyseListBaseServiceProxy : PageServiceProxy
    {
        public BrandAnalyseListBaseServiceProxy( ) : base("CarpaServer/CarpaServer.Account.BrandAnalyseListBaseService.ajax")
        {
        }
    }
}
