/*
 * Declares a proxy with no calls of its own; the constructor just gives the base class its service
 * path.
 */
using System.Runtime.CompilerServices;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy {
    public class Te_BankAccount_SearchServiceProxy : PageServiceProxy  {
        public Te_BankAccount_SearchServiceProxy() : base("CarpaServer/CarpaServer.Base.Te_BankAccount_SearchService.ajax") {
        }
    }
}
