namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The cost-price method (costmode), numbered as the pages' comment gives it: 0 移动平均价,
    /// 1 入库单成本价, 2 标准成本价, 3 批次价 (VipCardIntegrationChangePtypeAction).
    /// </summary>
    public enum PricingType
    {
        移动平均价 = 0,
    }
}
