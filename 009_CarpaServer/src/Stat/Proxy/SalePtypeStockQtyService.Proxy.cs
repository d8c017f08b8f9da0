namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class SalePtypeStockQtyServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public SalePtypeStockQtyServiceProxy() :
            base("CarpaServer/CarpaServer.Stat.SalePtypeStockQtyService.ajax")
        { }//end public SalePtypeStockQtyServiceProxy()
    }//end public class SalePtypeStockQtyServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Stat.Proxy
