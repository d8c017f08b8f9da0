using Carpa.Net;

namespace CarpaServerScheme.Input.Proxy
{
    /// <summary>
    /// The page service of the client's JMDRationQuery page.
    /// </summary>
    public class JMDRationQueryServiceProxy : PageServiceProxy
    {
        public JMDRationQueryServiceProxy()
            : base("CarpaServer/CarpaServerScheme.Input.JMDRationQueryService.ajax")
        {
        }
    }
}
