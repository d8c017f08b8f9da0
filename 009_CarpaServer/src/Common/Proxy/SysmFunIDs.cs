namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Rights of the retail page's functions that it checks by name
    /// (LimitUtils.Limit((int)SysmFunIDs.X, OperatorLimit.Execute)): changing the partner, the
    /// warehouse or the clerk of the bill, and opening the cash box.
    /// </summary>
    public enum SysmFunIDs
    {
        // no file numbers these rights: codes of their own past every right number that a file
        // states, so no operator's rights string holds a flag for them
        sysm_submit_btype = 5400,
        sysm_submit_ktype = 5401,
        sysm_submit_etype = 5402,
        sysm_down_openbox = 5403,
    }
}
