using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	///<summary>
    ///CredenceAtypeSelectorServiceProxy
    ///</summary>
    public class CredenceAtypeSelectorServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///CredenceAtypeSelectorServiceProxy
        ///</summary>
        public CredenceAtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CredenceAtypeSelectorService.ajax") { }
    }
}
