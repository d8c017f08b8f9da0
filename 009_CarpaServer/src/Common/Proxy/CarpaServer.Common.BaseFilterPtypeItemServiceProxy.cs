using Carpa.Collections;
using Carpa.Net;
using CarpaServer.SalePlan;
using CarpaServer.QP.Pose;
using CarpaServer.Common;
using CarpaServer.Service;
using CarpaServer.Buy;
using CarpaServer.Base;
using CarpaServer.Buy;
using CarpaServer.CarMgr;
using CarpaServer.QP.Base;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// BaseFilterPtypeItemServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class BaseFilterPtypeItemServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// BaseFilterPtypeItemServiceProxy代理类的构造函数
        /// </summary>
        public BaseFilterPtypeItemServiceProxy()
            : base("CarpaServer/CarpaServer.Common.BaseFilterPtypeItemService.ajax")
        {
        }

    } // BaseFilterPtypeItemServiceProxy class define end

} // namespace CarpaServer.Common.Proxy


// -----------------------------------------
