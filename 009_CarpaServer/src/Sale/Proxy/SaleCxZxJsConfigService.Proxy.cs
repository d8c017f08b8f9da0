namespace CarpaServer.Sale.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class SaleCxZxJsConfigServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public SaleCxZxJsConfigServiceProxy() :
            base("CarpaServer/CarpaServer.Sale.SaleCxZxJsConfigService.ajax")
        { }//end public SaleCxZxJsConfigServiceProxy()

    }//end public class SaleCxZxJsConfigServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Sale.Proxy
