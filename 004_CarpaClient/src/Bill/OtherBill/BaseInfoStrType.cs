namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// 基本信息类型名：选择器、基本信息列（TypeName）、基本信息缓存（AppUtilsClient.GetbaseInfoCach）和
    /// IsExistBasePtype 的表名，与其它单据写的 "ptype"、"kwtype" 相同。
    /// </summary>
    public static class BaseInfoStrType
    {
        /// <summary>商品</summary>
        public const string ptype = "ptype";
        /// <summary>口味</summary>
        public const string kwtype = "kwtype";
        /// <summary>套餐（编号 isusercode、条码 Barcode）</summary>
        public const string itemSale = "itemSale";
    }
}
