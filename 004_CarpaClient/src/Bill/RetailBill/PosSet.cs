namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// The field kinds of the customer display that PosPrint.ScreenOut takes. The bill total is 2,
    /// as GoodsBillAction shows TotalMoney with ScreenOut(2, ...); no file numbers the change
    /// shown after a retail payment, so it takes the next code.
    /// </summary>
    public static class PosSet
    {
        public const int SHOWTOTAL = 2;
        public const int SHOWSHOULI = 3;
    }
}
