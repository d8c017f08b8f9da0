namespace CarpaClient.Report
{
    /// <summary>
    /// The kind of bills the audit page (MyAuditAction, PageParams "OrderType") lists: 3 gives
    /// its warehouse bill audit (仓库单据审核, right 754), which the stock bill manager opens for
    /// its store bills.
    /// </summary>
    public enum OrderType
    {
        Store = 3,
    }
}
