// Written after SearchType and SearchMode (the other names of a selector column's search), for the serial opening-stock page (ModifyinitQtySLPhysicalAction) that sets its selector column's SearchType by this name.
namespace GraspControls
{
    /// <summary>
    /// What a selector column searches by (GraspXWSelectorColumn.SearchType), under the name the
    /// serial opening-stock page uses.
    /// </summary>
    public static class SelectorSearchType
    {
        // no file numbers this code: an own code after 20, the highest ProductPrimaryColumn code
        /// <summary>In the selector's cached data.</summary>
        public const int SearchCach = 21;
    }
}
