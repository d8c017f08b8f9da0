using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///SearchOneTreeSingleServiceProxy
    ///</summary>
    public class SearchOneTreeSingleServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///SearchOneTreeSingleServiceProxy
        ///</summary>
        public SearchOneTreeSingleServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchOneTreeSingleService.ajax") { }
    }
}
