namespace CarpaClient.Controls
{
    /// <summary>
    /// The tree grid of the brand (lanvato) classes (tag "cc:LanvatoTreeGrid", Common/PtypeLanvatoSearch):
    /// a TreeGrid whose rows are keyed by "lanvatotypeid" and whose tree marks stand in the
    /// "lanvatofullname" column, the fields the brand search page expands and selects by.
    /// </summary>
    public class LanvatoTreeGrid : TreeGrid
    {
        public LanvatoTreeGrid()
            : base()
        {
            ExpandDataField = "lanvatotypeid";
            ExpandTextField = "lanvatofullname";
        }
    }
}
