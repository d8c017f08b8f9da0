using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProduceTemplate page.
    /// </summary>
    public class ProduceTemplateServiceProxy : PageServiceProxy
    {
        public ProduceTemplateServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProduceTemplateService.ajax")
        {
        }
    }
}
