namespace CarpaServer.Common.Proxy
{ /// <summary>
/// 单据状态
/// </summary>
    public enum BillState:int
    {
        /// <summary>
        /// 通过凭证
        /// </summary>
        PassVch,
        /// <summary>
        /// 审核中
        /// </summary>
        Auditing,
        /// <summary>
        /// 红冲
        /// </summary>
        RedBill,
        /// <summary>
        /// 订单已完成
        /// </summary>
        OrderDone,
        /// <summary>
        /// 订单已终止
        /// </summary>
        OrderEnd,
        /// <summary>
        /// 订单制单执行中
        /// </summary>
        OrderUsing,
        /// <summary>
        /// 订单生成销售单或者采购单
        /// </summary>
        OrderBuildSale,
        /// <summary>
        /// 订单引用生成主单
        /// </summary>
        IncludeFile,
        /// <summary>
        /// 订单已生产完成
        /// </summary>
        InText,
        /// <summary>
        /// 订单采购日期上限暂停
        /// </summary>
        StopBuy,
        /// <summary>
        /// 订单采购货品暂停采购
        /// </summary>
        PtypeStop,
        /// <summary>
        /// 订单终止
        /// </summary>
        CompleteTotal,
        /// <summary>
        /// 求购单已处理
        /// </summary>
        Solved,
        /// <summary>
        /// 求购单空
        /// </summary>
        SateNull,
        /// <summary>
        /// 订单点数
        /// </summary>
        Tally,
        /// <summary>
        /// 送审
        /// </summary>
        ReCheck,
        /// <summary>
        /// 确认
        /// </summary>
        FConfirm,
        /// <summary>
        /// 作废
        /// </summary>
        Invaild,
        /// <summary>
        /// 接受
        /// </summary>
        Accept,
        /// <summary>
        /// 驳回
        /// </summary>
        Reject,
        /// <summary>
        /// 参照
        /// </summary>
        Refrence
    }

}
