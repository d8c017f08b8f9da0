/*
 * Gives client code a page proxy bound to one service path and adds no calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy 
{
    public class QueryTypeInputBtypeServiceProxy : PageServiceProxy 
    {

        public QueryTypeInputBtypeServiceProxy() :
            base("CarpaServer/CarpaServer.Account.QueryTypeInputBtypeService.ajax") 
        {
        }
    }
}
