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

namespace CarpaServer.SalePlan.Proxy
{
    /// <summary>
    /// PlanTimeDivideServiceProxy 代理类。
    /// (注意: 本类由 Carpa.Boot 代码生成工具自动生成, 请不要手动修改它, 手动修改的化, 可能会被工具自动覆盖掉)
    /// </summary>
    public class PlanTimeDivideServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// PlanTimeDivideServiceProxy代理类的构造函数
        /// </summary>
        public PlanTimeDivideServiceProxy()
            : base("CarpaServer/CarpaServer.SalePlan.PlanTimeDivideService.ajax")
        {
        }

        /// <summary>
        /// 调用 PlanTimeDivideService 服务中的 DelPlan 方法
        /// </summary>
        public void DelPlan(string id, string fullname, WebServiceSucceedEventHandler onSuccess)
        {
            // Keys and values pair up by position: "id" carries id and "fullname" carries
            // fullname. Reordering only one of the two arrays swaps what the server receives.
            Invoke("DelPlan", new HashObject(new string[] { "id", "fullname" }, new object[] { id, fullname }), onSuccess, null);
        }

        /// <summary>
        /// 调用 PlanTimeDivideService 服务中的 saleplanifused 方法
        /// </summary>
        public void saleplanifused(string id, string fullname, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The name string selects the server method, so keep its lower-case spelling unchanged
            // even though it differs from the style of the other calls here.
            Invoke<bool>("saleplanifused", new HashObject(new string[] { "id", "fullname" }, new object[] { id, fullname }), onSuccess, null);
        }

        /// <summary>
        /// 调用 PlanTimeDivideService 服务中的 ifexistsPlan 方法
        /// </summary>
        public void ifexistsPlan(string id, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The bool type argument sets the result type handed to onSuccess and must agree with
            // what the server returns.
            Invoke<bool>("ifexistsPlan", new HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
        }

        /// <summary>
        /// 调用 PlanTimeDivideService 服务中的 updateIfuse 方法
        /// </summary>
        public void updateIfuse(string ifuse, string id, string fullname, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Three keys and three values in the same order; ifuse comes first here, unlike the
            // id-first order of the other calls.
            Invoke<int>("updateIfuse", new HashObject(new string[] { "ifuse", "id", "fullname" }, new object[] { ifuse, id, fullname }), onSuccess, null);
        }


    } // PlanTimeDivideServiceProxy class define end

} // namespace CarpaServer.SalePlan.Proxy
