namespace CarpaClient.Bill
{
    /// <summary>
    /// The codes of a bill's draft field (IBillModel.Draft) that the pages compare it with. No file
    /// numbers them; read from the pages' twin lines: the poster is the maker when Draft is 1
    /// (ProdDrawBillPage: DraftType.直接过账), and the maker may be changed unless Draft is 3
    /// (ProdDrawBillPage: DraftType.直接审核; SwitchBillPage: Draft.RecStopWork).
    /// </summary>
    public static class DraftType
    {
        public const int 直接过账 = 1;
        public const int 直接审核 = 3;
        public const int RecStopWork = 直接审核;
    }
}
