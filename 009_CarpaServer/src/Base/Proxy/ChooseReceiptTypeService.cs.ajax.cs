using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy with no calls of its own; it only binds PageServiceProxy to the
    /// ChooseReceiptTypeService ajax path.
    /// </summary>
    public class ChooseReceiptTypeServiceProxy : PageServiceProxy
    {
        public ChooseReceiptTypeServiceProxy() : base("CarpaServer/CarpaServer.Base.ChooseReceiptTypeService.ajax")
        {
        }
    }
}
