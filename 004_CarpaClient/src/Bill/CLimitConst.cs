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

    /// <summary>The goods page's right over the broken-size entry (the barcode entry, import and merge buttons of a new bill).</summary>
    public static class customNum
    {
        public const int 断码录入控制 = (int)OperatorLimit.断码录入控制;
    }

    /// <summary>The goods page's right to edit a bill another operator made.</summary>
    public static class customMenu
    {
        public const int 单据控制_编辑非自己所制单据 = (int)OperatorLimit.单据控制_编辑非自己所制单据;
    }

    /// <summary>The function rights the goods bill page checks (LimitUtils.Limit((int)code, ...)).</summary>
    public enum OperateLimitCode
    {
        进销存公式调整 = (int)OperatorLimit.进销存公式调整,
    }
}
