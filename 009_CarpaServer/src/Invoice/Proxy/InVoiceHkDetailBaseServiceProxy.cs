using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Invoice.Proxy
{
	///<summary>
    ///InVoiceHkDetailBaseServiceProxy
    ///</summary>
    public class InVoiceHkDetailBaseServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///InVoiceHkDetailBaseServiceProxy
        ///</summary>
        public InVoiceHkDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InVoiceHkDetailBaseService.ajax") { }
    }
}
