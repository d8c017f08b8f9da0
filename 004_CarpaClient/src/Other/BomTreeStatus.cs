namespace CarpaClient.Other
{
    /// <summary>
    /// What BomTreeAction is opened for (its "BomTreeStatus" page parameter, set by BomBillAction):
    /// a new category under the chosen node, or renaming the chosen node.
    /// </summary>
    public enum BomTreeStatus
    {
        New,
        Modify
    }
}
