using System.Diagnostics.CodeAnalysis;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 功能节点名:"固定资产新增入账"
    /// 自定义的WebSevice调用代理类。
    /// </summary>
    public class FixedAddBillServiceProxy : MoneyBillServiceProxy
    {
        /// <summary>
        /// 初始化一个FixedAddBillServiceProxy类实例。
        ///!</summary>
        public FixedAddBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FixedAddBillService.ajax")
        {
        }
    }
}
