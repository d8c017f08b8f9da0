using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 表示唛头库存报警生成草稿代理服务调用类。
    /// </summary>
    public class StockAlermAutoCaoGaoBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
		/// 表示唛头库存报警生成草稿代理服务调用类。
		/// </summary>
        public StockAlermAutoCaoGaoBillServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockAlermAutoCaoGaoBillService.ajax")
		{
			
		}
		
		
	    
    }

}
