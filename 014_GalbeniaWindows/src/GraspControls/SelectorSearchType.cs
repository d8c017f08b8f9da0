using GraspControls.Enums;

namespace GraspControls
{
    /// <summary>
    /// What a product selector column searches by (GraspXWSelectorColumn.SearchType), under the
    /// names the POS gift promotion and goods-location pages use: the codes of ProductPrimaryColumn,
    /// as their twins set them (ItemSaleBillPage, ModifyinitQtySLAction: 0 by default, 10 on the
    /// code column and 20 on the name column when prices are entered).
    /// </summary>
    public static class SelectorSearchType
    {
        /// <summary>By the product's key (the default search).</summary>
        public const int SearchCach = (int)ProductPrimaryColumn.pKey;
        /// <summary>By code or barcode, components included.</summary>
        public const int PtypeComponentInputSearch = (int)ProductPrimaryColumn.boarCode;
        /// <summary>By full name, batches and components included.</summary>
        public const int BatchPtypeComponentInputSearch = (int)ProductPrimaryColumn.pFullName;
    }

    /// <summary>
    /// The unit that a product selector column keeps (GraspXWSelectorColumn.BaseUnit): 2 on the
    /// code column when prices are entered, as the twins of the POS gift promotion page set it
    /// (ItemSaleBillPage, GoodsStockCheck).
    /// </summary>
    public enum SelectorButtonColumnRowProperty
    {
        ColumnUnitIsBaseUnit = 2,
    }
}
