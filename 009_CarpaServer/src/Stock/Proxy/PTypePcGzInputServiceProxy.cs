using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 表示仓位自动分配规则设置构造代理服务调用类。
    /// </summary>
    public class PTypePcGzInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示仓位自动分配规则设置构造代理服务调用类。
		/// </summary>
        public PTypePcGzInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PTypePcGzInputService.ajax")
		{
			
		}
		
		
	    
    }

}
