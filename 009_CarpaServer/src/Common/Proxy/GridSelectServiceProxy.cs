using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's grid choice dialog (Common/GridSelect); the page calls no
    /// method of it.
    /// </summary>
    public class GridSelectServiceProxy : PageServiceProxy
    {
        public GridSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Common.GridSelectService.ajax")
        {
        }
    }
}
