// Written after the pages' product columns, which pass the module tag "*@#$%8" (HHColumn.PtypeColumn's tagName4UserDefineItem).
namespace GraspControls
{
    /// <summary>
    /// The module tags that the base-information grid columns pass (tagName4UserDefineItem), by
    /// the data they show.
    /// </summary>
    public static class GraspDataTypes
    {
        /// <summary>商品 (product) columns.</summary>
        public const string ptype = "*@#$%8";
    }
}
