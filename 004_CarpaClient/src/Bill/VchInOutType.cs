namespace CarpaClient
{
    /// <summary>
    /// The direction letters of a goods grid (the "Indef" the page's goods merge works with):
    /// GoodsPage.DoPtypeMergerLast gives "I" to the buying and receiving bills and "S" to the
    /// others.
    /// </summary>
    public static class VchInOutType
    {
        public const string In = "I";
        public const string Out = "S";
    }
}
