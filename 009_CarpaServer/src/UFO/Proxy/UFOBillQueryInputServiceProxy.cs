/*
 * Binds a page proxy to the UFOBillQueryInputService endpoint and adds no calls beyond those
 * inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.UFO.Proxy
{
    public  class UFOBillQueryInputServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public UFOBillQueryInputServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOBillQueryInputService.ajax")
        {

        }
        #endregion
    }
}
