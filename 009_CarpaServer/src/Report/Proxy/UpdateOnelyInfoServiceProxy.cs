using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateOnelyInfo page.
    /// </summary>
    public class UpdateOnelyInfoServiceProxy : PageServiceProxy
    {
        public UpdateOnelyInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Report.UpdateOnelyInfoService.ajax")
        {
        }

        public void GetAllErpConfig()
        {
            base.Invoke("GetAllErpConfig", new Carpa.Collections.HashObject());
        }
    }
}
