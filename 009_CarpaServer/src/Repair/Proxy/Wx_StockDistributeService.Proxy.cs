namespace CarpaServer.Repair.Proxy
{
    /// <summary>
    /// 维修发货->维修服务客户端
    /// </summary>
    public class Wx_StockDistributeServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public Wx_StockDistributeServiceProxy() :
            base("CarpaServer/CarpaServer.Repair.Wx_StockDistributeService.ajax")
        { }//end public Wx_StockDistributeServiceProxy()
    }//end public class Wx_StockDistributeServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Repair.Proxy
