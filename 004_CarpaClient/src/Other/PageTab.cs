namespace CarpaClient.Other
{
    /// <summary>
    /// The steps of the first-run setup wizard (IniGuideInfoForm.PageControl), by tab index in the
    /// order Next walks them: accounting system, account level lengths, voucher types, periods.
    /// </summary>
    public class PageTab
    {
        public enum TabPath
        {
            TabItem,
            TypeLen,
            VoucherType,
            Period
        }
    }
}
