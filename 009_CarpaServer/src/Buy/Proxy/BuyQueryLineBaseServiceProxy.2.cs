using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Buy.Proxy
{
	///<summary>
    ///BuyQueryLineBaseServiceProxy
    ///</summary>
    public class BuyQueryLineBaseServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///BuyQueryLineBaseServiceProxy
        ///</summary>
        public BuyQueryLineBaseServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyQueryLineBaseService.ajax") { }
    }
}
