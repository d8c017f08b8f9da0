using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示客户订货会签收单据类型传入构造代理服务调用类。
    /// </summary>
    public class J_OrderVchConditionInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示客户订货会签收单据类型传入构造代理服务调用类。
		/// </summary>
        public J_OrderVchConditionInputServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.J_OrderVchConditionInputService.ajax")
		{
			
		}
		
		
	    
    }

}
