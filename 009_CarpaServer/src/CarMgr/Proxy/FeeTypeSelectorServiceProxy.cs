/*
 * Binds a page proxy to the FeeTypeSelectorService endpoint and adds no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.CarMgr.Proxy
{
    public  class FeeTypeSelectorServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public FeeTypeSelectorServiceProxy()
            : base("CarpaServer/CarpaServer.CarMgr.FeeTypeSelectorService.ajax")
        {

        }
        #endregion
    }
}
