#region
/*******************************************************************************
*** 文 件 名 : ZalbenixMarketCheckDebtServiceProxy.cs
*** 功能描述 : 仓库往来对账单服务适配程序
            (服务路径：CarpaServer/CarpaServer.SaleSystem.ZalbenixMarketCheckDebtService.ajax)
*** 完成日期 : 2022-11-18 14:17:59
*** 版    本 : v1.0
*******************************************************************************/
#endregion


using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SaleSystem.Proxy
{
    #region ajax分段		// -------------- [页面类代码 范围]-------------- //

    /// <summary>
    /// 仓库往来对账单服务(服务路径：CarpaServer/CarpaServer.SaleSystem.ZalbenixMarketCheckDebtService.ajax)
    /// </summary>
    public class ZalbenixMarketCheckDebtServiceProxy : PageServiceProxy
    {
        #region 构造	// -------------- [构造] -------------- //
        /// <summary>
        /// This constructor is the only member and fixes the ZalbenixMarketCheckDebtService path.
        /// Since no methods are declared, every request this proxy sends comes from
        /// PageServiceProxy. The surrounding regions only group code and change nothing at run
        /// time.
        /// </summary>
        public ZalbenixMarketCheckDebtServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.ZalbenixMarketCheckDebtService.ajax")
        {
        }
        #endregion


    }
    #endregion
}
