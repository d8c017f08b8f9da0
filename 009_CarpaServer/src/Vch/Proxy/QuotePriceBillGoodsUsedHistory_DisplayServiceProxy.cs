/*
 * Client proxy bound to the QuotePriceBillGoodsUsedHistory_DisplayService ajax path; it declares
 * no operations of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class QuotePriceBillGoodsUsedHistory_DisplayServiceProxy : PageServiceProxy
    {
        public QuotePriceBillGoodsUsedHistory_DisplayServiceProxy() : base("CarpaServer/CarpaServer.Vch.QuotePriceBillGoodsUsedHistory_DisplayService.ajax")
        {
        }
    }
}
