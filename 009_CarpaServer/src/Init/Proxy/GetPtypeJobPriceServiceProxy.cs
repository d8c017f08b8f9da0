using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's GetPtypeJobPrice page.
    /// </summary>
    public class GetPtypeJobPriceServiceProxy : PageServiceProxy
    {
        public GetPtypeJobPriceServiceProxy()
            : base("CarpaServer/CarpaServer.Init.GetPtypeJobPriceService.ajax")
        {
        }

        public int GetGoodsBatchID()
        {
            return base.Invoke<int>("GetGoodsBatchID", new HashObject());
        }
    }
}
