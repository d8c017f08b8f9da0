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
}
