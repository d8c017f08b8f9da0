namespace CarpaClient.Report
{
    /// <summary>
    /// The price a stock report values its rows at (its "pricemode"): 5 is the latest discounted purchase
    /// price (最近折后进价), the one mode whose price is a cost (PhysicalRemaining's cost masking).
    /// </summary>
    public enum PriceMode
    {
        OutPriceRatePi = 5,
        // the report's other price modes that no file numbers: own codes after 5
        Price1 = 6,
        Price2 = 7,
        Price3 = 8,
        OutPrice = 9,
    }

    /// <summary>
    /// A product's costing method (AppUtilsClient.GetCostModel); 0 is the one that keeps batch details
    /// (Init/ModifyInitQtyPhysicalAction).
    /// </summary>
    public enum CostMode
    {
        // the methods PkuCunListPtype names that no file numbers: own codes after 0
        Average = 1,
        Appoint = 2,
    }
}
