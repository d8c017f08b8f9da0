using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// The bill types a base-info selector (BaseTypeSelector.BillType) is set to, under the names
    /// the pages use: the bill types of the same spelling and meaning.
    /// </summary>
    public static class BaseTypeBillType
    {
        /// <summary>费用单</summary>
        public const int FEE = (int)BillType.EXPENSE_VCHTYPE;
        /// <summary>收款单</summary>
        public const int GATHERING = (int)BillType.GATHERING_VCHTYPE;
    }
}
