namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The grid configuration ids (DataGrid.ConfigID) that pages name. No file numbers these codes:
    /// own codes past every id that a page states (up to 10000 + a bill type).
    /// </summary>
    public enum GridConfigType
    {
        GoodsNegativeQuery = 20001,
        BrGoodService = 20002,
        InitGuide = 20003,
    }
}
