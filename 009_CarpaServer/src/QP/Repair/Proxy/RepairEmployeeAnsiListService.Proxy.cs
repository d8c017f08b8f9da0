namespace CarpaServer.QP.Repair.Proxy
{
    /// <summary>
    /// 基础资料->工作提醒设置服务客户端
    /// </summary>
    public class RepairEmployeeAnsiListServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public RepairEmployeeAnsiListServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Repair.RepairEmployeeAnsiListService.ajax")
        { }//end public RepairEmployeeAnsiListServiceProxy()
    }//end public class RepairEmployeeAnsiListServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Repair.Proxy
