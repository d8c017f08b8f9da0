namespace CarpaClient.Report
{
    /// <summary>
    /// How a product's serial numbers are managed (the rows' "snmancode"): 0 none; 1 strictly,
    /// the count rebuilt from the serial numbers (the stock check's pieces, whose serial list is
    /// fetched for these rows).
    /// </summary>
    public enum snmancode
    {
        自动 = 1,
    }
}
