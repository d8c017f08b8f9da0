using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's GetAutoAllotType page.
    /// </summary>
    public class GetAutoAllotTypeServiceProxy : PageServiceProxy
    {
        public GetAutoAllotTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Other.GetAutoAllotTypeService.ajax")
        {
        }
    }
}
