namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that the voucher form checks by name (LimitUtils.Limit((int)OperatorItem.X, kind)):
    /// the same codes as OperatorLimit's members of the same names.
    /// </summary>
    public enum OperatorItem
    {
        OP_AC_VCH_OPERATOR = OperatorLimit.OP_AC_VCH_OPERATOR,
        OP_AC_VCH_ERROR = OperatorLimit.OP_AC_VCH_ERROR,
        OP_AC_BILL_POST = OperatorLimit.OP_AC_BILL_POST,
        OP_AC_BILL_POST_UNDO = OperatorLimit.OP_AC_BILL_POST_UNDO,
        OP_AC_CASH_PREPARE = OperatorLimit.OP_AC_CASH_PREPARE,
    }
}
