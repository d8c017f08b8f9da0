using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's FrmPrintBillSetAll page.
    /// </summary>
    public class FrmPrintBillSetAllServiceProxy : PageServiceProxy
    {
        public FrmPrintBillSetAllServiceProxy()
            : base("CarpaServer/CarpaServer.Other.FrmPrintBillSetAllService.ajax")
        {
        }
    }
}
