using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's WarningPostponedDate page.
    /// </summary>
    public class WarningPostponedDateServiceProxy : PageServiceProxy
    {
        public WarningPostponedDateServiceProxy()
            : base("CarpaServer/CarpaServer.Other.WarningPostponedDateService.ajax")
        {
        }
    }
}
