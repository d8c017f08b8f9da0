namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class BillIndexAuditInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public BillIndexAuditInputServiceProxy() :
            base("CarpaServer/CarpaServer.Vch.BillIndexAuditInputService.ajax")
        { }//end public BillIndexAuditInputServiceProxy()
    }//end public class BillIndexAuditInputServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.Vch.Proxy
