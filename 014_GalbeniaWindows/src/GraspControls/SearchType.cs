using GraspControls.Enums;

namespace GraspControls
{
    /// <summary>
    /// What a product selector column searches by (GraspXWSelectorColumn.SearchType), under the
    /// names the pages use: the codes of ProductPrimaryColumn.
    /// </summary>
    public static class SearchType
    {
        /// <summary>By code or barcode.</summary>
        public const int Code = (int)ProductPrimaryColumn.boarCode;
        /// <summary>By full name.</summary>
        public const int Fullname = (int)ProductPrimaryColumn.pFullName;
    }
}
