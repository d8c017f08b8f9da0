using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateOldData page.
    /// </summary>
    public class UpdateOldDataServiceProxy : PageServiceProxy
    {
        public UpdateOldDataServiceProxy()
            : base("CarpaServer/CarpaServer.UpdateOldDataService.ajax")
        {
        }
    }
}
