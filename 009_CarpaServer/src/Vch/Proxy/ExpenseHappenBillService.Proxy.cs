namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 远程代理服务客户端
    /// </summary>
    public class ExpenseHappenBillServiceProxy : Proxy.MoneyBillServiceProxy
    {
        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public ExpenseHappenBillServiceProxy() :
            base("CarpaServer/CarpaServer.Vch.ExpenseHappenBillService.ajax")
        { }//end public ExpenseHappenBillServiceProxy()

    }//end public class ExpenseHappenBillServiceProxy : Proxy.MoneyBillServiceProxy
}//end namespace CarpaServer.Vch.Proxy
