namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that pages check as ModuleCode members (LimitUtils.Limit((int)ModuleCode.X, kind, warn)):
    /// the same codes as OperatorLimit's members of the same names.
    /// </summary>
    public enum ModuleCode
    {
        单位销售价格百分比分析 = OperatorLimit.单位销售价格百分比分析,
        进价来源分析 = OperatorLimit.进价来源分析,
        报表打印 = OperatorLimit.报表打印,
    }
}
