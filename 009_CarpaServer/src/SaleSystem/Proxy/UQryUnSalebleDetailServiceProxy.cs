#region
/*******************************************************************************
*** 文 件 名 : UQryUnSalebleDetailServiceProxy.cs
*** 功能描述 : 不可销明细查询列表服务适配程序
            (服务路径：CarpaServer/CarpaServer.SaleSystem.UQryUnSalebleDetailService.ajax)
*** 完成日期 : 2022-11-18 14:19:09
*** 版    本 : v1.0
*******************************************************************************/
#endregion


using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.SaleSystem.Proxy
{
    #region ajax分段		// -------------- [页面类代码 范围]-------------- //

    /// <summary>
    /// 不可销明细查询列表服务(服务路径：CarpaServer/CarpaServer.SaleSystem.UQryUnSalebleDetailService.ajax)
    /// </summary>
    public class UQryUnSalebleDetailServiceProxy : PageServiceProxy
    {
        #region 构造	// -------------- [构造] -------------- //
        /// <summary>
        /// This constructor is the sole member and fixes the UQryUnSalebleDetailService path. With
        /// no methods declared, the proxy only sends what PageServiceProxy provides. The region
        /// markers around it group code and have no effect when the program runs.
        /// </summary>
        public UQryUnSalebleDetailServiceProxy()
            : base("CarpaServer/CarpaServer.SaleSystem.UQryUnSalebleDetailService.ajax")
        {
        }
        #endregion


    }
    #endregion
}
