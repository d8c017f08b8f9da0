using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Data;
using Galbenia.Web;
using System.Collections;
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

namespace CarpaServer.CarMgr.Proxy
{
    /// <summary>
    /// CarUseFeeInputServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class CarUseFeeInputServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// CarUseFeeInputServiceProxy代理类的构造函数
        /// </summary>
        public CarUseFeeInputServiceProxy()
            : base("CarpaServer/CarpaServer.CarMgr.CarUseFeeInputService.ajax")
        {
        }

        /// <summary>
        /// 调用 CarUseFeeInputService 服务中的 SelectCar 方法
        /// </summary>
        public void SelectCar(string platenumber, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // platenumber is sent under a lower-case key, unlike "PlateNumber" in the insurance
            // proxy, because each key must match its own service's parameter name. Results come
            // back as an untyped IList.
            Invoke<IList>("SelectCar", new HashObject(new string[] { "platenumber" }, new object[] { platenumber }), onSuccess, null);
        }


    } // CarUseFeeInputServiceProxy class define end

} // namespace CarpaServer.CarMgr.Proxy


// -----------------------------------------
