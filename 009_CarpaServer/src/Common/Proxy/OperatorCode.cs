namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that pages check as OperatorCode members (LimitUtils.Limit((int)OperatorCode.X, kind)):
    /// the same codes as OperatorLimit's members of the same names.
    /// </summary>
    public enum OperatorCode
    {
        加盟配送成本 = OperatorLimit.加盟配送成本,
    }
}
