/*
 * Holds the column names that input forms use when merging size-code rows, as static strings
 * shared by every caller. The static constructor fills most names with lower-case defaults the
 * first time the class is used. Each public property reads or replaces one of these names. The
 * state is static and the setters accept any value, including null. A change made by one form
 * therefore stays in effect for every later reader until something sets it again.
 */
namespace CarpaClient.Controls
{
    /// <summary>
    /// 输入窗体筛码合并调用时所需的一些配置设置
    /// </summary>
    public class DressClientSettings
    {
        #region private字段
        /// <summary>
        /// These backing fields are static, so each holds one value shared by every user of the
        /// class in the application domain.
        /// </summary>
        private static string ptypeIdField;
        private static string pfullnameField;
        private static string colorIdField;
        private static string colorNameField;
        private static string sizeIdField;
        private static string sizeNameField;
        private static string sizeGroupIDField;
        private static string qtyField;
        private static string priceField;
        private static string discountField;
        private static string vipDiscountField;
        private static string taxRateField;
        private static string convertField;
        private static string totalField;
        private static string bargainTotalField;
        private static string discountPriceField;
        private static string discountTotalField;
        private static string taxTotalField;
        private static string taxPriceField;
        private static string tax_TotalField;
        private static string retailPriceField;
        private static string retailTotalField;
        /// <summary>
        /// The string.Empty initializer runs before the static constructor, which replaces it with
        /// "uniquecode". The empty value is never seen through the property.
        /// </summary>
        private static string uniqueCodeField = string.Empty;       // 唯一码编号字段
        private static string allotCodeField = string.Empty;
        private static string allotCodeIdField = string.Empty;
        private static string allotCodeQtyField;                     //调拨单码数 列名
        private static string allotCodeNameField;                    //码列名
        /// <summary>
        /// The static constructor gives no default to this field, doubleUnitQtySum2 or
        /// doubleUnitMark, so their properties return null until a caller sets them.
        /// </summary>
        private static string doubleUnitRateField;                  //双单位系数列名
        /// <summary>
        /// This field is also left out of the static constructor, so DoubleUnit2Field returns the
        /// empty string from this initializer until it is assigned.
        /// </summary>
        private static string doubleUnit2Field = string.Empty;      //双单位双基本位数量
        private static string doubleUnitQtySum2;                    //双单位双基本位数量和
        private static string doubleUnitMark;                       //双单位 小单位数量和倍数关系字段

        /// <summary>
        /// singleUnit and barCode start as empty strings and are then overwritten by the static
        /// constructor. Their properties have no Field suffix, unlike the others.
        /// </summary>
        private static string singleUnit = string.Empty;            //计量单位
        private static string barCode = string.Empty;               //条形码
        #endregion

        /// <summary>
        /// Runs once, before the first access to any member. It assigns defaults to every field
        /// except doubleUnitRateField, doubleUnit2Field, doubleUnitQtySum2 and doubleUnitMark. A
        /// value set through a property is never overwritten by these defaults, because the
        /// property access itself runs this constructor first.
        /// </summary>
        static DressClientSettings()
        {
            ptypeIdField = "ptypeid";
            pfullnameField = "fullname";
            colorIdField = "colorid";
            colorNameField = "colorname";
            sizeIdField = "sizeid";
            sizeNameField = "sizename";
            // This is the one default here that is not all lower case. Any case-sensitive column
            // lookup must match "sizeGroupID" exactly.
            sizeGroupIDField = "sizeGroupID";
            qtyField = "qty";
            priceField = "price";
            discountField = "discount";
            vipDiscountField = "vipdiscount";
            taxRateField = "taxrate";
            convertField = "convert";
            totalField = "total";
            bargainTotalField = "bargaintotal";
            discountPriceField = "discountprice";
            discountTotalField = "discounttotal";
            // "taxtotal" and "tax_total" (set two lines below) differ only by the underscore. They
            // back TaxTotalField (tax amount) and Tax_TotalField (tax-inclusive amount), so mixing
            // them up swaps the two columns.
            taxTotalField = "taxtotal";
            taxPriceField = "taxprice";
            tax_TotalField = "tax_total";
            retailPriceField = "retailprice";
            retailTotalField = "retailtotal";
            // Replaces the empty string from the field initializer. After this point
            // UniqueCodeField always reads "uniquecode" unless a caller sets it.
            uniqueCodeField = "uniquecode";
            allotCodeIdField = "allotcodeid";
            allotCodeField = "allotcode";
            allotCodeNameField = "allotcodename";
            allotCodeQtyField = "allotcodeqty";


            singleUnit = "singleunit";
            barCode = "barcode";
        }

        #region 商品ID
        /// <summary>
        /// 商品ID列名
        /// </summary>
        public static string PtypeIdField
        {
            // Returns "ptypeid" unless reassigned. The getter has no fallback, so after a null
            // assignment it returns null.
            get { return ptypeIdField; }
            // Assignment changes the name for every form at once. No check is made for null, empty
            // or duplicate names.
            set { ptypeIdField = value; }
        }
        #endregion

        #region 商品名称
        /// <summary>
        /// 商品全称列名
        /// </summary>
        public static string PfullnameField
        {
            get { return pfullnameField; }
            set { pfullnameField = value; }
        }
        #endregion

        #region 颜色ID
        /// <summary>
        /// 颜色ID列名
        /// </summary>
        public static string ColorIdField
        {
            get { return colorIdField; }
            set { colorIdField = value; }
        }
        #endregion

        #region 颜色名称
        /// <summary>
        /// 颜色名称列名
        /// </summary>
        public static string ColorNameField
        {
            get { return colorNameField; }
            set { colorNameField = value; }
        }
        #endregion

        #region 尺码ID
        /// <summary>
        /// 尺码ID列名
        /// </summary>
        public static string SizeIdField
        {
            get { return sizeIdField; }
            set { sizeIdField = value; }
        }
        #endregion

        #region 尺码名称
        /// <summary>
        /// 尺码名称列
        /// </summary>
        public static string SizeNameField
        {
            get { return sizeNameField; }
            set { sizeNameField = value; }
        }
        #endregion

        #region 数量
        /// <summary>
        /// 数量列
        /// </summary>
        public static string QtyField
        {
            // Returns "qty" by default. Every merge that reads quantities through this name
            // follows any later reassignment.
            get { return qtyField; }
            set { qtyField = value; }
        }
        #endregion

        #region 单价
        /// <summary>
        /// 单价列
        /// </summary>
        public static string PriceField
        {
            // Returns "price" by default. TaxPriceField, DiscountPriceField and RetailPriceField
            // are separate names with their own defaults.
            get { return priceField; }
            set { priceField = value; }
        }
        #endregion

        #region 折扣
        /// <summary>
        /// 折扣列
        /// </summary>
        public static string DiscountField
        {
            get { return discountField; }
            set { discountField = value; }
        }
        #endregion

        #region 会员折扣
        /// <summary>
        /// 会员折扣列
        /// </summary>
        public static string VipDiscountField
        {
            get { return vipDiscountField; }
            set { vipDiscountField = value; }
        }
        #endregion

        #region 税率
        /// <summary>
        /// 税率列
        /// </summary>
        public static string TaxRateField
        {
            get { return taxRateField; }
            set { taxRateField = value; }
        }
        #endregion		

        #region 转换系数
        /// <summary>
        /// 转换系数列
        /// </summary>
        public static string ConvertField
        {
            get { return convertField; }
            set { convertField = value; }
        }
        #endregion

        #region 金额
        /// <summary>
        /// 金额列
        /// </summary>
        public static string TotalField
        {
            // Returns "total" by default. It is distinct from BargainTotalField ("bargaintotal"),
            // DiscountTotalField ("discounttotal") and RetailTotalField ("retailtotal").
            get { return totalField; }
            set { totalField = value; }
        }
        #endregion

        #region 折前金额
        /// <summary>
        /// 折前金额列
        /// </summary>
        public static string BargainTotalField
        {
            get { return bargainTotalField; }
            set { bargainTotalField = value; }
        }
        #endregion

        #region 折后价
        /// <summary>
        /// 折后价列
        /// </summary>
        public static string DiscountPriceField
        {
            get { return discountPriceField; }
            set { discountPriceField = value; }
        }
        #endregion

        #region 折扣额
        /// <summary>
        /// 折扣额列
        /// </summary>
        public static string DiscountTotalField
        {
            get { return discountTotalField; }
            set { discountTotalField = value; }
        }
        #endregion	

        #region 税额
        /// <summary>
        /// 税额列
        /// </summary>
        public static string TaxTotalField
        {
            get { return taxTotalField; }
            set { taxTotalField = value; }
        }
        #endregion

        #region 含税单价
        /// <summary>
        /// 含税单价列
        /// </summary>
        public static string TaxPriceField
        {
            get { return taxPriceField; }
            set { taxPriceField = value; }
        }
        #endregion
        #region 含税金额
        /// <summary>
        /// 含税金额列
        /// </summary>
        public static string Tax_TotalField
        {
            // Returns "tax_total" by default. Do not confuse it with TaxTotalField, whose default
            // "taxtotal" has no underscore.
            get { return tax_TotalField; }
            set { tax_TotalField = value; }
        }
        #endregion

        #region 零售价
        /// <summary>
        /// 零售价列
        /// </summary>
        public static string RetailPriceField
        {
            get { return retailPriceField; }
            set { retailPriceField = value; }
        }
        #endregion

        #region 零售额
        /// <summary>
        /// 零售额列
        /// </summary>
        public static string RetailTotalField
        {
            get { return retailTotalField; }
            set { retailTotalField = value; }
        }
        #endregion

        #region 唯一码编号字段
        /// <summary>
        /// 唯一码编号字段
        /// </summary>
        public static string UniqueCodeField
        {
            // After the static constructor has run, this returns "uniquecode", not the empty
            // string from the initializer.
            get { return uniqueCodeField; }
            set { uniqueCodeField = value; }
        }
        #endregion

        #region 规格码名称

        /// <summary>
        /// 规格码名称字段
        /// </summary>
        public static string AllotCodeField
        {
            get { return allotCodeField; }
            set { allotCodeField = value; }
        }
        #endregion

        #region 规格码ID
        /// <summary>
        /// 规格码ID字段
        /// </summary>
        public static string AllotCodeIdField
        {
            // Defaults to "allotcodeid". AllotCodeField ("allotcode") and AllotCodeNameField
            // ("allotcodename") are separate settings that can be changed independently.
            get { return allotCodeIdField; }
            set { allotCodeIdField = value; }
        }
        #endregion

        #region 码列名
        /// <summary>
        /// 规格码名称
        /// </summary>
        public static string AllotCodeNameField
        {
            get { return allotCodeNameField; }
            set { allotCodeNameField = value; }
        }
        #endregion

        #region 调拨码数 列名
        /// <summary>
        /// 调拨码数 列名
        /// </summary>
        public static string AllotCodeQtyField
        {
            // Defaults to "allotcodeqty". The name is kept apart from QtyField, so changing one
            // leaves the other alone.
            get { return allotCodeQtyField; }
            set { allotCodeQtyField = value; }
        }
        #endregion

        #region 尺码组别ID

        /// <summary>
        /// 尺码组别ID
        /// </summary>
        public static string SizeGroupIDField
        {
            // Returns "sizeGroupID", mixed case, unless reassigned.
            get { return sizeGroupIDField; }
            set { sizeGroupIDField = value; }
        }
        #endregion

        #region 商品档案中的双单位系数列名
        /// <summary>
        /// 双单位系数列名
        /// </summary>
        public static string DoubleUnitRateField
        {
            // Returns null until a caller assigns a name, because the static constructor gives
            // this field no default.
            get { return doubleUnitRateField; }
            set { doubleUnitRateField = value; }
        }
        #endregion

        #region 双单位双基本位数量
        /// <summary>
        /// 双单位双基本位数量
        /// </summary>
        public static string DoubleUnit2Field
        {
            // Returns the empty string, not null, until assigned, because only the field
            // initializer gives it a value.
            get { return doubleUnit2Field; }
            set { doubleUnit2Field = value; }
        }
        #endregion

        #region 双单位双基本位数量和
        /// <summary>
        /// 双单位双基本位数量和
        /// </summary>
        public static string DoubleUnitQtySum2
        {
            // Returns null until set. Unlike its neighbours, this property has no Field suffix.
            get { return doubleUnitQtySum2; }
            set { doubleUnitQtySum2 = value; }
        }
        #endregion

        #region 双单位 小单位数量和倍数关系字段
        /// <summary>
        /// 双单位 小单位数量和倍数关系字段
        /// </summary>
        public static string DoubleUnitMark
        {
            // Returns null until set, because the static constructor gives no default here.
            get { return doubleUnitMark; }
            set { doubleUnitMark = value; }
        }
        #endregion

        #region 计量单位
        /// <summary>
        /// 计量单位
        /// </summary>
        public static string SingleUnit
        {
            // Returns "singleunit" after static construction, unless reassigned.
            get { return singleUnit; }
            set { singleUnit = value; }
        }
        #endregion

        #region 条形码
        /// <summary>
        /// 条形码
        /// </summary>
        public static string BarCode
        {
            // Returns "barcode" after static construction, unless reassigned.
            get { return barCode; }
            set { barCode = value; }
        }
        #endregion
    }
}
