using DalreMex.SysUtils;

namespace DalreMex
{
    /// <summary>
    /// The client's shared settings and caches: decimal places, SKU names, SKU and goods SKU data.
    /// </summary>
    public static class AppUtils
    {
        static SkuType skuType = new SkuType();

        public static DataDigits DataDigits
        {
            get { return DataDigits.GetInstance(); }
        }

        public static SkuType SkuType
        {
            get { return skuType; }
            internal set { skuType = value; }
        }

        public static SKU SKU
        {
            get { return SKU.GetInstance(); }
        }

        public static GoodsSKU GoodsSKU
        {
            get { return GoodsSKU.GetInstance(); }
        }
    }
}
