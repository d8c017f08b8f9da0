using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 表示草稿单构造代理服务调用类。
    /// </summary>
    public class DraftBillInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示草稿单构造代理服务调用类。
		/// </summary>
        public DraftBillInputServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.DraftBillInputService.ajax")
		{
			
		}
		
		
	    
    }

}
