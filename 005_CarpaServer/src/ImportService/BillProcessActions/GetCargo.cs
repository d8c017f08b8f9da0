namespace CarpaServer.ImportService.BillProcessActions
{
    /// <summary>
    /// 单据尾差类型
    /// </summary>
    public enum AcItemType
    {
        /// <summary>
        /// Explicit values 0 to 3; keep them fixed if they are stored.
        /// </summary>
        FYItem = 0,//费用项目
        SRItem = 1,//收入项目
        ZCItem = 2,//支出项目
        ZHItem = 3//账户
    }

    /// <summary>
    /// 报价对应的价格类型
    /// </summary>
    public enum KeyType
    {
        Name,//价格类型名
        Code,//价格类型编号
        /// <summary>
        /// The input is given as "code-name", split on the hyphen.
        /// </summary>
        NameAndCode//价格类型名称和编号按照<价格类型编号-价格类型名称>传入
    }

    /// <summary>
    /// OC_Division divides the quantity by the unit conversion rate, so a quantity of 24 at a rate
    /// of 12 gives 2 base units.
    /// </summary>
    public enum CalcType
    {
        OC_Division = 0,        //所选数量对应单位和主计量单位的换算关系， 商品数量/计量单位换算率
        OC_Multiplication = 1   //该参数暂时不用

    }
}
