using GraspControls.Enums;

namespace GraspControls
{
    /// <summary>
    /// What a selector edit searches by (GraspXWSelectorEdit.SearchType), under the name the voucher
    /// page uses: the code of ProductPrimaryColumn.
    /// </summary>
    public static class SearchMode
    {
        /// <summary>By key word.</summary>
        public const int KEYWORD = (int)ProductPrimaryColumn.pKey;
    }
}
