using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ContactAccountInput page.
    /// </summary>
    public class ContactAccountInputServiceProxy : PageServiceProxy
    {
        public ContactAccountInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ContactAccountInputService.ajax")
        {
        }
    }
}
