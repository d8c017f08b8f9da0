namespace CarpaClient.Selector
{
    /// <summary>
    /// Picks a custom item for barcode printing (App's custitem) on Base/SearchCustomItem.gaml, as
    /// CustomItemTypeSelector does.
    /// </summary>
    public class BarcodePrintCustomItemSelector : CustomItemTypeSelector
    {
    }
}
