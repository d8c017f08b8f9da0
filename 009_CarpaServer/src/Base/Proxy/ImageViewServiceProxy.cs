using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's ImageView page.
    /// </summary>
    public class ImageViewServiceProxy : PageServiceProxy
    {
        public ImageViewServiceProxy()
            : base("CarpaServer/CarpaServer.Base.ImageViewService.ajax")
        {
        }
    }
}
