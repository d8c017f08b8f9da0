namespace CarpaClient.BillRunner
{
    /// <summary>
    /// The subject types an account selector (Subjecttype) is narrowed to. No file numbers these
    /// codes; the selectors are set to 21 and 22 elsewhere, so the balance payment of a member
    /// card (a retail bill that takes over a member-card bill) takes the next code.
    /// </summary>
    public enum AtypeTypeEnum
    {
        DEBALANCE = 23,
    }
}
