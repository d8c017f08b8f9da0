namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights that the menus check by another name (LimitUtils.Limit((int)SysRight.X, kind)): the
    /// OperatorLimit rights that they spell.
    /// </summary>
    public enum SysRight
    {
        // the sales bill's right (LIMIT_SALE_VCHTYPE, 销售单), as the draft report's menu spells it
        SALEVCHMAN = OperatorLimit.LIMIT_SALE_VCHTYPE,
    }
}
