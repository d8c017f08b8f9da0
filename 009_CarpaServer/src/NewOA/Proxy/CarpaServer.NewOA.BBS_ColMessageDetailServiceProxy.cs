using Carpa.Collections;
using Carpa.Data;
using Galbenia.Web;
using Carpa.Utility;
using Carpa.Net;
using CarpaServer.SalePlan;
using CarpaServer.QP.Pose;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.Buy;
using CarpaServer.Base;
using CarpaServer.Bx;
using CarpaServer.Buy;
using CarpaServer.CarMgr;
using CarpaServer.QP.Base;
using CarpaServer.Basic;

namespace CarpaServer.NewOA.Proxy
{
    /// <summary>
    /// BBS_ColMessageDetailServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class BBS_ColMessageDetailServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// BBS_ColMessageDetailServiceProxy代理类的构造函数
        /// </summary>
        public BBS_ColMessageDetailServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColMessageDetailService.ajax")
        {
        }

        /// <summary>
        /// 调用 BBS_ColMessageDetailService 服务中的 DoDel 方法
        /// </summary>
        public void DoDel(int nId, WebServiceSucceedEventHandler onSuccess)
        {
            // nId is an int, so it is boxed into the object array. The callback is the non-generic
            // handler, so no typed result is delivered through it.
            Invoke("DoDel", new HashObject(new string[] { "nId" }, new object[] { nId }), onSuccess, null);
        }


    } // BBS_ColMessageDetailServiceProxy class define end

} // namespace CarpaServer.NewOA.Proxy


// -----------------------------------------
