namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// POS赠品促销的方式（PromoCount 的值）：BillPosGiftPromoOldAction 读作 0 整单、1 单品
    /// （"PromoCount 0 is whole-purchase ... 1 is per-item"，GetTitle 以 1 为“POS单品赠品促销”）。
    /// </summary>
    public static class PromomotionMode
    {
        /// <summary>整单</summary>
        public const int Total = 0;
        /// <summary>单品</summary>
        public const int Single = 1;
    }
}
