using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 表示统计分析分类代理服务调用类。
    /// </summary>
    public class StatTypeListBaseServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示统计分析分类代理服务调用类。
		/// </summary>
        public StatTypeListBaseServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.StatTypeListBaseService.ajax")
		{
			
		}
		
		
	    
    }

}
