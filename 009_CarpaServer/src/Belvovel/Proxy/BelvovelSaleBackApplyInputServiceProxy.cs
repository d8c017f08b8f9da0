using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Belvovel.Proxy{
	/// <summary>
	/// BelvovelSaleBackApplyInputService 代理类
	/// </summary>
	public class BelvovelSaleBackApplyInputServiceProxy : PageServiceProxy{

	///<summary>
        /// 构造函数
    	  ///</summary>
        public BelvovelSaleBackApplyInputServiceProxy() : base ("CarpaServer/CarpaServer.Belvovel.BelvovelSaleBackApplyInputService.ajax") { }





	}
}
