/*
 * Binds a page proxy to the BuyRequestPlanSolveInputService endpoint and declares no calls of its
 * own, so only members inherited from PageServiceProxy are available.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.QP.Base.Proxy;

namespace CarpaServer.Buy.Proxy
{
    public   class BuyRequestPlanSolveInputServiceProxy: PageServiceProxy
    {
        #region 构造方法
        public BuyRequestPlanSolveInputServiceProxy()
            : base("CarpaServer/CarpaServer.Buy.BuyRequestPlanSolveInputService.ajax")
        {

        }
        #endregion

    }
}
