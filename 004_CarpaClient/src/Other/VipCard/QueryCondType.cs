namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// The kind of the member condition page (VipQueryCond_WithVIPTypeAction's PageParams
    /// "CondType"), whose codes it states: 10 member cards, 11 coupons (抵用券), 12 rebate cards (返利卡).
    /// </summary>
    public enum QueryCondType
    {
        // no file numbers this code: after the highest the page states
        Tags = 13,
    }
}
