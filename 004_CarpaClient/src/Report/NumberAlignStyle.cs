namespace CarpaClient.Report
{
    /// <summary>
    /// The kind of number a report column shows, whose name is the column's TypeName (the digits
    /// and alignment of that kind): FranchiserSaleStatistic passes NumberAlignStyle.price.ToString()
    /// where the other report pages pass "price". No file numbers these; only the name is read.
    /// </summary>
    public enum NumberAlignStyle
    {
        price,
    }
}
