namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that pages check by name (LimitUtils.Limit((int)Auth.X, kind)): the same codes as
    /// OperatorLimit's members of the same names.
    /// </summary>
    public enum Auth
    {
        微信公众号管理 = OperatorLimit.微信公众号管理,
        条码打印 = OperatorLimit.条码打印,
    }
}
