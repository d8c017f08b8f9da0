namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that pages check as GoodsLimit members (LimitUtils.Limit((int)GoodsLimit.X, kind, warn)):
    /// the same codes as OperatorLimit's members of the same names.
    /// </summary>
    public enum GoodsLimit
    {
        ScLookTrade_Base = OperatorLimit.ScLookTrade_Base,
    }
}
