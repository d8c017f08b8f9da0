namespace CarpaClient.Report
{
    /// <summary>
    /// Whose commission schemes CommissionSelect lists (its "pageType"); CommissionHelper also sends
    /// the value as "pickup", where "1" asks for the staff schemes (RoyaltySchemeStatus.FoRSalers).
    /// </summary>
    public enum CommissionType
    {
        /// <summary>商品: the schemes of a goods record.</summary>
        Commodity = 0,
        /// <summary>职员: the schemes of a staff record (the staff edit page adds one).</summary>
        Create = 1
    }
}
