namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class PTypeSaleDistributingDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public PTypeSaleDistributingDetailServiceProxy() :
            base("CarpaServer/CarpaServer.Stat.PTypeSaleDistributingDetailService.ajax")
        { }//end public PTypeSaleDistributingDetailServiceProxy()

    }//end public class PTypeSaleDistributingDetailServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Stat.Proxy
