namespace CarpaClient.Common
{
    /// <summary>
    /// 单据仓库列选择 (written after its callers, the ktype columns of ComplexRuleForPrice that set
    /// Pack, and its twin KTypeSelector): the warehouse picker of a bill grid's column, filtered by
    /// the branch of the bill page it is given.
    /// </summary>
    public class BillKtypeColumnSelector : KTypeSelector
    {
    }
}
