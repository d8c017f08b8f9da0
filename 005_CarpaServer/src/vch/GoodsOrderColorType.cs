namespace CarpaServer.vch
{
    /// <summary>
    /// 订单的审核状态（订单列表按此着色），即 DlyNdxOrder.IfAudit
    /// </summary>
    public enum GoodsOrderColorType
    {
        /// <summary>
        /// 新单：未提交审核
        /// </summary>
        新单 = -2
    }
}
