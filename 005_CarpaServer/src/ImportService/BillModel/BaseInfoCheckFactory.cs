namespace CarpaServer.ImportService.BillModel
{
    /// <summary>
    /// Implicit values: ByFullName is 0 and ByCode is 1.
    /// </summary>
    public enum BaseInfoCheckerKey
    {
        ByFullName,
        ByCode
    }

    /// <summary>
    /// 税额折扣格式
    /// </summary>
    public enum DiscountTaxFormat
    {
        /// <summary>
        /// 都不需要转换格式
        /// </summary>
        None = 3,
        /// <summary>
        /// 折扣额
        /// </summary>
        DiscountOnly = 2,
        /// <summary>
        /// 税额
        /// </summary>
        TaxOnly = 1,
        /// <summary>
        /// 全部需要转换格式
        /// </summary>
        Both = 4
    }
}
