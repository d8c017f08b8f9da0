namespace CarpaServer.Nvip.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class VipConsumeFilterServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public VipConsumeFilterServiceProxy() :
            base("CarpaServer/CarpaServer.Nvip.VipConsumeFilterService.ajax")
        { }//end public VipConsumeFilterServiceProxy()

    }//end public class VipConsumeFilterServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Nvip.Proxy
