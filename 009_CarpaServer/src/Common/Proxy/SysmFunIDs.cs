namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The retail bill's function rights that RetailHelper checks through LimitUtils.Limit (changing the
    /// bill's customer, warehouse and employee, opening the cash box).
    /// </summary>
    public enum SysmFunIDs
    {
        // no file numbers these rights: own codes after OperatorLimit's own codes, past every operator's
        // rights string, so LimitUtils finds no flag for them and only the administrator passes
        sysm_submit_btype = (int)OperatorLimit.仓库管理单据删除 + 1,
        sysm_submit_ktype,
        sysm_submit_etype,
        sysm_down_openbox,
    }
}
