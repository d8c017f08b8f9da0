/*
 * Points the base page proxy at its .ajax address and adds TruncateData, which passes an empty
 * HashObject because it takes no arguments, and reports a bool.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Stock.PanDian.Proxy
{
    /// <summary>
    /// 盘点前期准备
    /// </summary>
    public class PdPrepareServiceProxy : PageServiceProxy
    {
        public PdPrepareServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PanDian.PdPrepareService.ajax")
        {
        }

        public void TruncateData(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("TruncateData", new HashObject(), onSuccess, null);
        }
    }
}
