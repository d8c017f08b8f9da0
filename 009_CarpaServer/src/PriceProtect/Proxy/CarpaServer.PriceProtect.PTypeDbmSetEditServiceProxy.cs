using System.Collections.Generic;
using Carpa.Collections;
using System.Collections;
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

namespace CarpaServer.PriceProtect.Proxy
{
    /// <summary>
    /// PTypeDbmSetEditServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class PTypeDbmSetEditServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// PTypeDbmSetEditServiceProxy代理类的构造函数
        /// </summary>
        public PTypeDbmSetEditServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PTypeDbmSetEditService.ajax")
        {
        }

        /// <summary>
        /// 调用 PTypeDbmSetEditService 服务中的 SaveUserCode 方法
        /// </summary>
        public void SaveUserCode(IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // obj is sent under the key "obj", which must stay in step with the server parameter
            // name. The reply is typed as a non-generic IList, so callers cast each element
            // themselves.
            Invoke<IList>("SaveUserCode", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }


    } // PTypeDbmSetEditServiceProxy class define end

} // namespace CarpaServer.PriceProtect.Proxy


// -----------------------------------------
