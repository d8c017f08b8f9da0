namespace SelneFen
{
    /// <summary>
    /// The numbers of the rights of the finance pages (计划财务) that they check through LimitUtils.
    /// </summary>
    public enum EnumLimitItem
    {
        // no file numbers these codes: past every right number that a file states (OperatorLimit's,
        // FunID's), so no operator's rights string holds a flag for them
        计划财务1102_记账凭证_记账 = 5100,
        计划财务1102_记账凭证_反记账,
    }
}
