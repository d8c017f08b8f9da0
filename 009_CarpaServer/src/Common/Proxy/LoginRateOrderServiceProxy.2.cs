using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///LoginRateOrderServiceProxy
    ///</summary>
    public class LoginRateOrderServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///LoginRateOrderServiceProxy
        ///</summary>
        public LoginRateOrderServiceProxy() : base("CarpaServer/CarpaServer.Common.LoginRateOrderService.ajax") { }
    }
}
