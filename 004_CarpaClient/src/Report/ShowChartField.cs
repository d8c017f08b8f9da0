/*
 * Chart value choices; Qty equals Count, so the two compare equal.
 */
namespace CarpaClient.Report
{
    public enum ShowChartField
    {
        Count,
        Money,
        Both,
        /// <summary>数量</summary>
        Qty = Count
    }
}
