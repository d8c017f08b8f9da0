namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// Which kind of commission scheme RoyaltySchemeManagerEdit shows; it picks the items of the
    /// page's pickup-mode list (0-1 by goods quantity/amount, 2-3 by staff amount/receipts, 4 by gross
    /// profit). The pages that open it name the kinds differently, so names of one kind share its
    /// value: the goods-purchase scheme is 1 and the staff-collection scheme is 2, as the edit page says.
    /// </summary>
    public enum RoyaltySchemeStatus
    {
        /// <summary>销售提成方案: every pickup mode, 0 to 4, each at the index of its value (a new scheme
        /// from the scheme manager, a staff member's scheme edited from the staff page).</summary>
        SalesRoyaltyScheme = 0, NewSchemeAboutBasedata = 0, Edit = 0,
        /// <summary>商品采购提成方案: modes 0, 1 and 4 (a goods scheme picked from a goods record).</summary>
        MerchandisePurchaseRoyaltyScheme = 1, Commodity = 1,
        /// <summary>职员收款提成方案: modes 2, 3 and 4 (a scheme picked from a staff record).</summary>
        ArchivesCollectionRoyaltyScheme = 2, FoRSalers = 2
    }
}
