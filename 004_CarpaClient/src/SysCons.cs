namespace CarpaClient
{
    /// <summary>
    /// Named system switches: the order (SysCon's [order]) that SysCon.GetSysCon reads.
    /// </summary>
    public enum SysCons
    {
        // no file numbers these codes; own codes after 145, the highest switch order a file states
        LampSalHisSearch = 146,        // the course report opens the general query condition page
        LampOperaterRptSearch = 147,   // the draft report opens the general query condition page
        PriceAudit = 148,              // price changes wait for audit (the price modify page, 待审核物价调整)
    }
}
