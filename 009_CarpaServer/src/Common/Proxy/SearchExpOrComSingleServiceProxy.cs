using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///SearchExpOrComSingleServiceProxy
    ///</summary>
    public class SearchExpOrComSingleServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SearchExpOrComSingleServiceProxy
        ///</summary>
        public SearchExpOrComSingleServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchExpOrComSingleService.ajax") { }
    }
}
