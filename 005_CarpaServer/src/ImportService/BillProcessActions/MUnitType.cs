namespace CarpaServer.ImportService.BillProcessActions
{
    /// <summary>
    /// 取多计量单位类别
    /// </summary>
    public enum MUnitType
    {
        /// <summary>
        /// Implicit values 0, 1 and 2; they select which unit of a product is used.
        /// </summary>
        SaleUnit,//销售单位
        BuyUnit,//采购单位
        StockUnit//库存单位
    }
}
