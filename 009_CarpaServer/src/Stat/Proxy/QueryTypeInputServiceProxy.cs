using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 表示查询分类构造代理服务调用类。
    /// </summary>
    public class QueryTypeInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示查询分类构造代理服务调用类。
		/// </summary>
        public QueryTypeInputServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.QueryTypeInputService.ajax")
		{
			
		}
		
		
	    
    }

}
