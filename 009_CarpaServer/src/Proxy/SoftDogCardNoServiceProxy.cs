using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's dongle card number dialog (SoftDogCardNo); the dialog
    /// registers through SoftRegisterServiceProxy and calls nothing of its own here.
    /// </summary>
    public class SoftDogCardNoServiceProxy : PageServiceProxy
    {
        public SoftDogCardNoServiceProxy()
            : base("CarpaServer/CarpaServer.SoftDogCardNoService.ajax")
        {
        }
    }
}
