/*
 * Base model for a bill detail line. It holds product, stock, free item, unit, quantity, price and
 * amount values in public fields that callers fill, and read-only properties expose those fields.
 * Fields with an n or curm prefix back the OriginalCurrency properties, and the unprefixed and
 * m-prefixed fields back the plain ones. Quantities are held for three units (base, float and
 * display), and each non-base unit carries its own rate to the base unit. Nothing here computes or
 * checks values, so every field stays at 0, false, null or empty until it is set.
 */
namespace CarpaServer.Vch.NewVch.Models
{
    /// <summary>
    /// 单据明细基类     
    /// </summary>
    public class SaleBillDetailBaseModel : BaseModel
    {
        /// <summary>
        /// Read by ifSerialNumberControl; it stays false unless a caller sets it.
        /// </summary>
        public bool ifserial = false;
        public string typeid = null;
        public string ktypeid = null; //出库仓库（用于判断是否启用了序列号)
        public string ktypeid2 = null;//QC入库－StockID，不知到是什么。用于判断是否启用了序列号
        /// <summary>
        /// CargoId has no property, so only code that reads the field directly sees it.
        /// </summary>
        public int CargoId = 0;
        /// <summary>
        /// The free item value id is a long, unlike the int unit ids.
        /// </summary>
        public long itemid = 0;
        public bool iscombined = false;
        /// <summary>
        /// unitid is the base unit. nunitid with unitrate and munitid with munitrate are the float
        /// and display units, each with its rate to the base unit, as the properties below name
        /// them.
        /// </summary>
        public int unitid = 0;
        public int nunitid = 0;
        public decimal unitrate = 0;
        public int munitid = 0;
        public decimal munitrate = 0;

        /// <summary>
        /// discount backs Discount, and tax backs TaxRatePercent.
        /// </summary>
        public decimal discount = 0;
        public decimal tax = 0;
        /// <summary>
        /// nqty, qty and mqty are the quantities in the float, base and display units.
        /// </summary>
        public decimal nqty = 0;
        public decimal qty = 0;
        public decimal mqty = 0;

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal nprice = 0;
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal nsaleprice = 0;
        public decimal ntaxprice = 0;
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal curmsaleprice = 0;
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal curmdiscountprice = 0;
        public decimal curmtaxprice = 0;
        /// <summary>
        /// 销售换算
        /// </summary>
        public decimal nsaletotal = 0;
        public decimal ntotal = 0;
        public decimal ntaxtotal = 0;
        public decimal ntaxmoney = 0;


        /// <summary>
        /// 零售价
        /// </summary>
        public decimal price = 0;
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal discountprice = 0;
        public decimal taxprice = 0;
        /// <summary>
        /// 零售价
        /// </summary>
        public decimal msaleprice = 0;
        /// <summary>
        /// 销售价
        /// </summary>
        public decimal mdiscountprice = 0;
        public decimal mtaxprice = 0;
        /// <summary>
        /// 销售换算
        /// </summary>
        public decimal total = 0;
        public decimal discounttotal = 0;
        public decimal taxmoney = 0;
        public decimal taxtotal = 0;


        /// <summary>
        /// 获取是否启用序列号
        /// </summary>
        public bool ifSerialNumberControl
        {
            get { return ifserial; }
        }
        /// <summary>
        /// 获取商品ID
        /// </summary>
        public string ProductId
        {
            get { return typeid; }
        }
        /// <summary>
        /// 获取出库仓库ID
        /// </summary>
        public string StockOutID
        {
            get { return ktypeid; }
        }
        /// <summary>
        /// 获取入库仓库ID
        /// </summary>
        public string StockInID
        {
            get { return ktypeid2; }
        }
        /// <summary>
        /// 获取辅助属性ID
        /// </summary>
        public long FreeItemValueID
        {
            get { return itemid; }
        }
        /// <summary>
        /// 辅助属性是否组合而成
        /// </summary>
        public bool FreeItemIsCombined
        {
            get { return iscombined; }
        }
        /// <summary>
        /// 商品货号
        /// </summary>
        public string goodsnumber = string.Empty;
        /// <summary>
        /// 商品货号
        /// </summary>
        public string GoodsNumber
        {
            get { return goodsnumber; }
        }
        /// <summary>
        /// 获取基本单位ID
        /// </summary>
        public int BaseUnitID
        {
            get { return unitid; }
        }
        /// <summary>
        /// 获取浮动单位ID
        /// </summary>
        public int FlaotUnitID
        {
            get { return nunitid; }
        }
        /// <summary>
        /// 获取浮动单位换算基本单位汇率
        /// </summary>
        public decimal FloatUnitRate
        {
            get { return unitrate; }
        }
        /// <summary>
        /// 获取显示单位ID
        /// </summary>
        public int DisplayUnitId
        {
            get { return munitid; }
        }
        /// <summary>
        /// 获取显示单位换算基本单位汇率
        /// </summary>
        public decimal DisplayUnitRate
        {
            get { return munitrate; }
        }
        /// <summary>
        /// 获取折扣率
        /// </summary>
        public decimal Discount
        {
            get { return discount; }
        }
        /// <summary>
        /// 获取税率百分比
        /// </summary>
        public decimal TaxRatePercent
        {
            get { return tax; }
        }
        /// <summary>
        /// 获取浮动单位的数量
        /// </summary>
        public decimal QtyOfFloatUnit
        {
            get { return nqty; }
        }
        /// <summary>
        /// 获取基本单位的数量
        /// </summary>
        public decimal Qty
        {
            get { return qty; }
        }
        /// <summary>
        /// 获取显示单位的数量
        /// </summary>
        public decimal QtyOfDisplayUnit
        {
            get { return mqty; }
        }
        /// <summary>
        /// 获取原币价格
        /// </summary>
        public decimal OriginalCurrencyPrice
        {
            get { return nprice; }
        }
        /// <summary>
        /// 获取原币折后单价
        /// </summary>
        public decimal OriginalCurrencyDiscountPrice
        {
            get { return nsaleprice; }
        }
        /// <summary>
        /// 获取原币含税单价
        /// </summary>
        public decimal OriginalCurrencyTaxPrice
        {
            get { return ntaxprice; }
        }
        /// <summary>
        /// 获取原币显示单位价格
        /// </summary>
        public decimal OriginalCurrencyMPrice
        {
            get { return curmsaleprice; }
        }
        /// <summary>
        /// 获取原币显示单位折后单价
        /// </summary>
        public decimal OriginalCurrencyMDiscountPrice
        {
            get { return curmdiscountprice; }
        }
        /// <summary>
        /// 获取原币显示单位含税单价
        /// </summary>
        public decimal OriginalCurrencyMTaxPrice
        {
            get { return curmtaxprice; }
        }
        /// <summary>
        /// 获取原币金额
        /// </summary>
        public decimal OriginalCurrencyTotal
        {
            get { return nsaletotal; }
        }
        /// <summary>
        /// 获取原币折后金额
        /// </summary>
        public decimal OriginalCurrencyDiscountTotal
        {
            get { return ntotal; }
        }
        /// <summary>
        /// 获取原币含税总金额
        /// </summary>
        public decimal OriginalCurrencyTaxTotal
        {
            get { return ntaxtotal; }
        }
        /// <summary>
        /// 获取原币税额
        /// </summary>
        public decimal OriginalCurrencyTaxMoney
        {
            get { return ntaxmoney; }
        }
        /// <summary>
        /// 获取价格
        /// </summary>
        public decimal Price
        {
            get { return price; }
        }
        /// <summary>
        /// 获取折后单价
        /// </summary>
        public decimal DiscountPrice
        {
            get { return discountprice; }
        }
        /// <summary>
        /// 获取含税单价
        /// </summary>
        public decimal TaxPrice
        {
            get { return taxprice; }
        }
        /// <summary>
        /// 获取显示单位价格
        /// </summary>
        public decimal MPrice
        {
            get { return msaleprice; }
        }
        /// <summary>
        /// 获取显示单位折后单价
        /// </summary>
        public decimal MDiscountPrice
        {
            get { return mdiscountprice; }
        }
        /// <summary>
        /// 获取显示单位含税单价
        /// </summary>
        public decimal MTaxPrice
        {
            get { return mtaxprice; }
        }
        /// <summary>
        /// 获取金额
        /// </summary>
        public decimal Total
        {
            get { return total; }
        }
        /// <summary>
        /// 获取折后金额
        /// </summary>
        public decimal DiscountTotal
        {
            get { return discounttotal; }
        }
        /// <summary>
        /// 获取税额
        /// </summary>
        public decimal TaxMoney
        {
            get { return taxmoney; }
        }
        /// <summary>
        /// 获取含税总金额
        /// </summary>
        public decimal TaxTotal
        {
            get { return taxtotal; }
        }
    }
}
