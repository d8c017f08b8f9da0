namespace SelneFen
{
    /// <summary>
    /// The kinds of the condition page (InputSpecialPageAction's PageParams "type") that the
    /// analysis menus open it as: the goods stock-out analysis is its kind 8, as the analysis
    /// report itself opens it (the stock-up days, bhday).
    /// </summary>
    public enum AlayouTypes
    {
        PtypeStockoutAnalysis = 8,
    }
}
