namespace CarpaClient.PromoForBill
{
    /// <summary>
    /// The bill grid formats (UserConfig.Gridtype), as the promotion pagers compare them.
    /// </summary>
    public static class GridType
    {
        // Read from SaleBillAction.RefreshAndChecks's btnAllDiscount line (Gridtype 2 or 4), which SendPtypeBillAction's
        // twin line states as Advance or Agricultural.
        public const int Advance = 2;
        public const int Agricultural = 4;

        public enum Gridtype
        {
            // No file numbers these codes (the stated ones, 1 to 4, are read from
            // SystemConfigAction's comments and name other formats): own codes after 4.
            GridtypeSale = 5,
            GridtypeSaleReturn = 6,
        }
    }
}
