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

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// NewAtypeSelectByParenetServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class NewAtypeSelectByParenetServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// NewAtypeSelectByParenetServiceProxy代理类的构造函数
        /// </summary>
        public NewAtypeSelectByParenetServiceProxy()
            : base("CarpaServer/CarpaServer.Common.NewAtypeSelectByParenetService.ajax")
        {
        }

    } // NewAtypeSelectByParenetServiceProxy class define end

} // namespace CarpaServer.Common.Proxy


// -----------------------------------------
