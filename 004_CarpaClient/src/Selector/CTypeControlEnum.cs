namespace CarpaClient.Selector
{
    /// <summary>
    /// The two items of a BCGroupControl's radio list, by the party they select (EmployeeProfitReportAction names them where
    /// QrySearchAPAction writes 0 and 1 in the same steps: both clear the linked selector, the second picks leaves only and is
    /// the one a franchise operator is locked to).
    /// </summary>
    public static class CTypeControlEnum
    {
        public const int 往来单位 = 0;
        public const int 机构 = 1;
    }
}
