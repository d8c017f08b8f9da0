namespace CarpaClient.Report
{
    /// <summary>
    /// The audit state of a draft bill (BusinessDraftReport's state column): 0 normal, 1 waiting for
    /// audit, 2 being audited, 3 audited.
    /// </summary>
    public enum AuditState
    {
        Normal = 0,
        WaitForAudit = 1,
        AuditIng = 2,
        AuditEd = 3
    }

    /// <summary>
    /// A level of a graded audit; level n is reviewed in the bill's inputno{n} (BusinessDraftReport).
    /// </summary>
    public enum AuditLevel
    {
        Second = 2,
        Fifth = 5
    }

    /// <summary>
    /// Which store of bills the draft report reads (its OrderType, the table put in DbName).
    /// </summary>
    public enum SaleOrder
    {
        // the stores BusinessDraftReport names that no file numbers: own codes (0, the default, is none of them)
        草稿调出 = 1,
        草稿 = 2,
        期初存货 = 3,
    }

    /// <summary>
    /// The order numbers of system switches (SysCon.SetSysCon).
    /// </summary>
    public static class SysConKey
    {
        // no file numbers the draft report's "all drafts" switch: an own code after the highest order a file names (252)
        public const int DRAFTALLQUERY = 253;
    }
}
