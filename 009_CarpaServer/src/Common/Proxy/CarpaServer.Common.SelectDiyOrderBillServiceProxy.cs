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

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// SelectDiyOrderBillServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class SelectDiyOrderBillServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// SelectDiyOrderBillServiceProxy代理类的构造函数
        /// </summary>
        public SelectDiyOrderBillServiceProxy()
            : base("CarpaServer/CarpaServer.Common.SelectDiyOrderBillService.ajax")
        {
        }

        /// <summary>
        /// 调用 SelectDiyOrderBillService 服务中的 SerchDiyOrder 方法
        /// </summary>
        public void SerchDiyOrder(IHashObject hash, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // "SerchDiyOrder" keeps its spelling as the server names it; changing it here alone
            // would no longer match the server method. Results arrive as an untyped IList.
            Invoke<IList>("SerchDiyOrder", new HashObject(new string[] { "hash" }, new object[] { hash }), onSuccess, null);
        }


    } // SelectDiyOrderBillServiceProxy class define end

} // namespace CarpaServer.Common.Proxy


// -----------------------------------------
