namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// The steps of the shop wizard (EshopNavigationAction.NextStep): the tab index of each
    /// setup page, as the pages that go back and forth by number pass it (RegisterBind 0,
    /// BaseInfoSync 1, LoginToWeb 2, OrderBillDownloadDetail 3, GoodsStockUpdate 4).
    /// </summary>
    public static class ENavigationStep
    {
        /// <summary>The shop's base info sync page.</summary>
        public const int Step1 = 1;

        /// <summary>The order download page.</summary>
        public const int Step3 = 3;
    }
}
