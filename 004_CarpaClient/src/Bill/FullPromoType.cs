namespace CarpaClient
{
    /// <summary>
    /// The full-quantity promotion patterns ("promopattern") a sale bill applies, numbered as the
    /// retail bill's switch pairs them (5: 买满数量折扣, the discount; 6: 买满数量特价, the special price).
    /// </summary>
    public enum FullPromoType
    {
        满足数量折扣 = 5,
        满足特价数量特价 = 6,
    }
}
