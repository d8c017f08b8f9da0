using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's FrmWorkInType page.
    /// </summary>
    public class FrmWorkInTypeServiceProxy : PageServiceProxy
    {
        public FrmWorkInTypeServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.FrmWorkInTypeService.ajax")
        {
        }
    }
}
