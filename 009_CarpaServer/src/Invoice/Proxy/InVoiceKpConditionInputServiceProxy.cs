using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Invoice.Proxy
{
	///<summary>
    ///InVoiceKpConditionInputServiceProxy
    ///</summary>
    public class InVoiceKpConditionInputServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///InVoiceKpConditionInputServiceProxy
        ///</summary>
        public InVoiceKpConditionInputServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InVoiceKpConditionInputService.ajax") { }
    }
}
