namespace CarpaClient.Stock
{
    /// <summary>
    /// What a stock distribution query leaves out (its ToShowItems, GoodsStockDstAction): 1 hides the
    /// quantities, 0 the amounts.
    /// </summary>
    enum Operation
    {
        Total = 0,
        Count = 1
    }
}
