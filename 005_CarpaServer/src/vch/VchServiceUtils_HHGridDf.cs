/*
 * Shared constants: integer codes for grid modes and string keys naming data fields.
 */
namespace CarpaServer.vch
{
    /// <summary>
    /// The fields are static but neither const nor readonly, so an assignment anywhere changes the
    /// value every later reader sees.
    /// </summary>
    public static class VchServiceUtils_GridMode
    {
        public static int GridMode_Master = 0; //主檔
        public static int GridMode_Standard = 1; //標準明細檔
        public static int GridMode_Detail = 2; //色碼明細檔
    }
    /// <summary>
    /// These key strings are plain static fields as well, so reassigning one changes the key used
    /// by all code that reads it afterwards.
    /// </summary>
    public static class VchServiceUtils_CSDataField
    {
        public static string DF_ColorList = "_colorList";
        public static string DF_SizeList = "_sizeList";
        public static string DF_ColorQty = "_detailQty";
        public static string DF_SizeQty = "_detailQty";
        public static string DF_CS = "_colorSizeQty";
        public static string DF_ExpandSizePre = "size_";
        public static string DF_UniqueCode = "uniquecode";
    }
}
