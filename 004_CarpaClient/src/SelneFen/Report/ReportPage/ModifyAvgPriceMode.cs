namespace SelneFen.Report.ReportPage
{
    /// <summary>
    /// What a price change is kept for (the price pages' "mode"): 1 the product alone; the
    /// waiting-audit list (WaitForPriceAudit) gives 2 for warehouse and product.
    /// </summary>
    public enum ModifyAvgPriceMode
    {
        Ptype = 1,
    }
}
