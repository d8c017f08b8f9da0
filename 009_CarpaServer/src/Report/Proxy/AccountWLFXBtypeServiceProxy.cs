using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's AccountWLFXBtype page.
    /// </summary>
    public class AccountWLFXBtypeServiceProxy : PageServiceProxy
    {
        public AccountWLFXBtypeServiceProxy()
            : base("CarpaServer/CarpaServer.Report.AccountWLFXBtypeService.ajax")
        {
        }
    }
}
