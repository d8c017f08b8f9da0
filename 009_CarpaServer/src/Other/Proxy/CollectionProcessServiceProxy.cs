using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's CollectionProcess page.
    /// </summary>
    public class CollectionProcessServiceProxy : PageServiceProxy
    {
        public CollectionProcessServiceProxy()
            : base("CarpaServer/CarpaServer.Other.CollectionProcessService.ajax")
        {
        }
    }
}
