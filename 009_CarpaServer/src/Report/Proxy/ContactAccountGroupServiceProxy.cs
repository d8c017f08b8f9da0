using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ContactAccountGroup page.
    /// </summary>
    public class ContactAccountGroupServiceProxy : PageServiceProxy
    {
        public ContactAccountGroupServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ContactAccountGroupService.ajax")
        {
        }
    }
}
