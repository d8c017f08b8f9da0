namespace CarpaClient.Vch.PriceRules
{
    /// <summary>
    /// 单据表格类型(PriceHandler.GridType，单据隐藏字段 GridType)。
    /// </summary>
    public static class GridTypes
    {
        //No file numbers this code: an own code after the highest stated (the grid types 1 to 4 the handlers compare)
        public const int BuyBill = 5;
    }
}
