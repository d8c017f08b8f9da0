namespace CarpaClient.Report
{
    /// <summary>
    /// The search kind that a goods column's selector sends (GraspGrid's Column.SearchType), as the
    /// production template page names it; numbered as its twins number the same branches
    /// (BomPlanAction, BillPromoAction, GoodsStockCheck: 0 by default, 10 on the code column and
    /// 20 on the name column when prices are entered).
    /// </summary>
    public enum TcSearchType
    {
        Common = 0,
        Line = 10,
        ProduceLine = 20,
    }

    /// <summary>
    /// The same search kinds as the sale plan page names them (see TcSearchType).
    /// </summary>
    public enum GraspSearchType
    {
        Null = 0,
        LastPurInPrice = 10,
        LastPurInPriceShow = 20,
    }

    /// <summary>
    /// The unit that a goods column's selector keeps (Column.BaseUnit): 2 on the code column
    /// when prices are entered, as the twins of the sale plan page set it.
    /// </summary>
    public enum GraspBaseUnit
    {
        RetainMasterUnit = 2,
    }

    /// <summary>
    /// The warn argument of the report pages' checks (LimitUtils.Limit, AppUtilsClient.CheckGridRow)
    /// under the names the pages give it: 0 stops quietly, any other value shows the message.
    /// </summary>
    public static class FilterStatus
    {
        public const int None = 0;
    }

    /// <summary>
    /// See FilterStatus. No file numbers these codes: own codes after 0.
    /// </summary>
    public static class OPERATION
    {
        public const int EDIT = 1;
    }

    /// <summary>
    /// See FilterStatus. No file numbers these codes: own codes after 0.
    /// </summary>
    public static class UserType
    {
        public const int Analyst = 1;
    }
}
