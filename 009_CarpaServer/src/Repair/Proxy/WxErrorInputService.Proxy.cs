namespace CarpaServer.Repair.Proxy
{
    /// <summary>
    /// 维修故障->故障录入服务客户端
    /// </summary>
    public class WxErrorInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public WxErrorInputServiceProxy() :
            base("CarpaServer/CarpaServer.Repair.WxErrorInputService.ajax")
        { }//end public WxErrorInputServiceProxy()
    }//end public class WxErrorInputServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Repair.Proxy
