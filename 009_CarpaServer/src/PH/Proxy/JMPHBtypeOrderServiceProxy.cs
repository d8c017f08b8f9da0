/*******************************************************************************
*** 文 件 名 : JMPHBtypeOrderServiceProxy.cs
*** 功能描述 : 经销商订购服务适配程序
            (服务路径：CarpaServer/CarpaServer.PH.JMPHBtypeOrderService.ajax)
*** 完成日期 : 2022-11-18 14:18:47
*** 版    本 : v1.0
*******************************************************************************/

using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.PH.Proxy
{
    #region ajax分段		// -------------- [页面类代码 范围]-------------- //

    /// <summary>
    /// WMS经销商订购服务(服务路径：CarpaServer/CarpaServer.PH.JMPHBtypeOrderService.ajax)
    /// </summary>
    public class JMPHBtypeOrderServiceProxy : PageServiceProxy
    {
        #region 构造	// -------------- [构造] -------------- //
        /// <summary>
        /// This constructor is the only member: it fixes the JMPHBtypeOrderService path, so every
        /// call on this proxy comes from PageServiceProxy and goes to that path. The regions around
        /// it only group code and change nothing at run time.
        /// </summary>
        public JMPHBtypeOrderServiceProxy()
            : base("CarpaServer/CarpaServer.PH.JMPHBtypeOrderService.ajax")
        {
        }
        #endregion


    }
    #endregion
}
