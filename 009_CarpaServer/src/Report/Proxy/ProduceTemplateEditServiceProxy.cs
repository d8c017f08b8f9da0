using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProduceTemplateEdit page.
    /// </summary>
    public class ProduceTemplateEditServiceProxy : PageServiceProxy
    {
        public ProduceTemplateEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProduceTemplateEditService.ajax")
        {
        }
    }
}
