namespace CarpaServer.QP.Nvip.Proxy
{
    /// <summary>
    /// 查询条件
    /// </summary>
    public class VipCzCxConditionServiceProxy : Carpa.Net.PageServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public VipCzCxConditionServiceProxy() :
            base("CarpaServer/CarpaServer.QP.Nvip.VipCzCxConditionService.ajax")
        { }//end public VipCzCxConditionServiceProxy()
    }//end public class VipCzCxConditionServiceProxy : Carpa.Net.PageServiceProxy
}//end namespace CarpaServer.QP.Nvip.Proxy
