/*
 * Binds a GridModelServiceProxy subclass to the RepairCombBillService path; it declares no calls,
 * so every call it offers is inherited.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.QP.Proxy;

namespace CarpaServer.QP.Base.Proxy
{
    /// <summary>
    /// 维修项目套餐定义
    /// </summary>
    public class RepairCombBillServiceProxy : GridModelServiceProxy
    {
        public RepairCombBillServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RepairCombBillService.ajax")
        {
        }
    }
}
