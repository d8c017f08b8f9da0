namespace CarpaClient.Vch
{
    /// <summary>
    /// 订单业务：读取由订单生成的单据时按订单的执行状态(单据的 orderstateid)控制.
    /// </summary>
    public static class SalesOrderBLL
    {
        /// <summary>订单执行状态</summary>
        public enum OrderExecuteStatu
        {
            //No file numbers this code: an own code
            OrderNormalUsed = 0,
        }
    }

    /// <summary>
    /// 单据读取时的公共操作数据.
    /// </summary>
    public static class PublicOPData
    {
        /// <summary>最近读取的单据是否按POS单据控制</summary>
        public static bool OMPosBillControl { get; set; }
    }

    /// <summary>
    /// 成本核算法(SysData.Costing)：3 先进先出(服务端 SearchBillFreeCustomItemData 按 3 判断先进先出).
    /// </summary>
    public enum Costing
    {
        Fifo = 3,
        //No file numbers this code: an own code after the highest stated (3)
        Pagefifo = 4,
    }
}
