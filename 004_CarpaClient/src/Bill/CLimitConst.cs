using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// The rights the goods bill page checks by number (LimitUtils.Limit): no file numbers them,
    /// so they are OperatorLimit's own codes, which no operator's rights string holds.
    /// </summary>
    public static class CLimitConst
    {
        /// <summary>The bill's cost price columns.</summary>
        public const int BillshowCostPrice = (int)OperatorLimit.BillshowCostPrice;

        /// <summary>The sale bills' total columns.</summary>
        public const int LessSaleTotalColumn = (int)OperatorLimit.LessSaleTotalColumn;
    }

    /// <summary>The function rights the goods bill page checks (LimitUtils.Limit((int)code, ...)).</summary>
    public enum OperateLimitCode
    {
        进销存公式调整 = OperatorLimit.进销存公式调整,
    }
}
