/*
 * Binds a page proxy to the OtherOutBillDetailService endpoint and declares no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.OtherInOutBill.Proxy
{
    public class OtherOutBillDetailServiceProxy : PageServiceProxy
    {

        #region 构造方法
        public OtherOutBillDetailServiceProxy()
            : base("CarpaServer/CarpaServer.OtherInOutBill.OtherOutBillDetailService.ajax")
        {

        }
        #endregion
    }
}
