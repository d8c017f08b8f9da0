/*
 * Validates and computes the numeric fields of imported bill details and headers. Each checker
 * returns null on success or a user-facing message. Several take ref arguments that they fill with
 * defaults or derived values, so callers must read those back. An unfilled field arrives as
 * DefaultNumberValue.PI and is tested with Equals, not compared with zero. The private helpers and
 * the two size limits enforce the decimal-place and magnitude rules shared by every check.
 */
using System;
using System.Text;
using CarpaServer.ImportService.BillModel;
using CarpaServer.Vch.NewVch.Models;

namespace CarpaServer.ImportService.BillProcessActions
{
    public static class NumericalProcessAction
    {
        /// <summary>
        /// Returns the first rule that fails, or null. taxRate arrives as a percentage and
        /// taxRateFloat is its fraction, so 13 gives 0.13. On success, discount and taxRate may
        /// have been rewritten with the defaults of the chosen format.
        /// </summary>
        public static string NumericalProcess(ref decimal taxRate, ref decimal discount, decimal price, decimal qty, MUnitType mUnitType, DiscountTaxFormat discountTaxFormat, out decimal taxRateFloat)
        {
            taxRateFloat = taxRate / 100;
            string unitName = null; //错误提示中用到的单位字符
            StringBuilder errorSb = new StringBuilder();
            // unitName only prefixes the messages. A unit type outside the three cases leaves it
            // null, which AppendFormat renders as empty text.
            switch (mUnitType)
            {
                case MUnitType.BuyUnit:
                    unitName = "采购单位";
                    break;
                case MUnitType.SaleUnit:
                    unitName = "销售单位";
                    break;
                case MUnitType.StockUnit:
                    unitName = "存货单位";
                    break;
            }

            // Price must be filled in and must not be negative, so zero is allowed. Quantity,
            // checked next, must be above zero.
            if (price.Equals(DefaultNumberValue.PI))
                return errorSb.AppendFormat("{0}单价, 未填写！", unitName).ToString();
            if (price < 0)
                return errorSb.AppendFormat("{0}单价, 必须大于等于零！", unitName).ToString();

            if (qty.Equals(DefaultNumberValue.PI))
                return errorSb.AppendFormat("{0}数量, 未填写！", unitName).ToString();
            if (qty <= 0)
                return errorSb.AppendFormat("{0}数量, 必须大于零！", unitName).ToString();

            //校验数量是否合乎规则
            if (!price.Equals(DefaultNumberValue.PI))
            {
                // Precision and size are both checked. 1.23456 fails the four-place rule, and
                // 12345678901 fails the size limit.
                if (!CheckDecimalFractionLenByType(price, NumberType.Price))
                    return errorSb.AppendFormat("{0}单价, 小数位数不能大于四位！", unitName).ToString();
                if (!CheckDecimalSizeByType(price, NumberType.Price))
                    return errorSb.AppendFormat("{0}单价, 不能大于9999999999.9999！", unitName).ToString();
            }

            if (!qty.Equals(DefaultNumberValue.PI))
            {
                if (!CheckDecimalFractionLenByType(qty, NumberType.Qty))
                    return errorSb.AppendFormat("{0}数量, 小数位数不能大于四位！", unitName).ToString();
                if (!CheckDecimalSizeByType(qty, NumberType.Qty))
                    return errorSb.AppendFormat("{0}数量, 不能大于9999999999.9999！", unitName).ToString();
            }

            // The format decides which of discount and tax may be filled in. None requires both to
            // be unfilled, then uses discount 1 and tax 0. DiscountOnly needs a discount in [0,
            // 10) and forces tax to 0. TaxOnly needs a whole tax from 0 to 99 and forces discount
            // to 1. Both requires both values and keeps them as entered.
            switch (discountTaxFormat)
            {
                case DiscountTaxFormat.None:
                    if (!discount.Equals(DefaultNumberValue.PI))
                        return "普通格式下不能填写扣率!";
                    if (!taxRate.Equals(DefaultNumberValue.PI))
                        return "普通格式下不能填写税率!";

                    discount = 1;
                    taxRate = 0;
                    // Tax is zeroed in both its percentage and fraction forms. taxRateFloat was
                    // computed from the unfilled marker at the top, so it must be reset too.
                    taxRateFloat = 0;
                    break;
                case DiscountTaxFormat.DiscountOnly:
                    if (!taxRate.Equals(DefaultNumberValue.PI))
                        return "折扣格式下不能填写税率!";
                    if (discount.Equals(DefaultNumberValue.PI))
                        return "未填写扣率!";
                    if (discount < 0 || discount >= 10)
                        return "扣率必须大于等于0小于10！";

                    if (!CheckDecimalFractionLenByType(discount, NumberType.DiscountRate))
                        return "扣率小数不能大于4位";

                    taxRate = 0;
                    // taxRateFloat is reset for the same reason as in the None case.
                    taxRateFloat = 0;
                    break;
                case DiscountTaxFormat.TaxOnly:
                    if (!discount.Equals(DefaultNumberValue.PI))
                        return "税率格式下不能填写扣率!";
                    if (taxRate.Equals(DefaultNumberValue.PI))
                        return "未填写税率!";
                    // Because || short-circuits, CheckInt only receives values already in 0..99,
                    // so its Int64 conversion cannot overflow here.
                    if (taxRate < 0 || taxRate > 99 || !CheckInt(taxRate))
                        return "税率必须为大于等于0, 小于等于99的整数！";

                    // taxRateFloat keeps the value computed at the top, because taxRate is
                    // unchanged in this case.
                    discount = 1;
                    break;
                case DiscountTaxFormat.Both:
                    if (discount.Equals(DefaultNumberValue.PI))
                        return "未填写扣率!";
                    if (taxRate.Equals(DefaultNumberValue.PI))
                        return "未填写税率!";
                    if (taxRate < 0 || taxRate > 99 || !CheckInt(taxRate))
                        return "税率必须为大于等于0, 小于等于99的整数！";
                    if (discount < 0 || discount >= 10)
                        return "扣率必须大于等于0小于10！";

                    if (!CheckDecimalFractionLenByType(discount, NumberType.DiscountRate))
                        return "扣率小数不能大于4位";

                    break;
            }

            // A format outside the four cases skips the discount and tax checks and is reported as
            // valid.
            return null;
        }

        /// <summary>
        /// Values prefixed with m are in the entered unit. The others are converted to the base
        /// unit through mUnitRate, the number of base units per entered unit. taxRate is multiplied
        /// as a fraction, so 0.13 means 13%. Returns null or the first limit that is exceeded.
        /// </summary>
        public static string CalculationSomeThing(decimal mPrice, decimal mQty, decimal discount, decimal taxRate, decimal mUnitRate,
            out decimal mDiscountPrice, out decimal mTaxPrice, 
            out decimal qty, out decimal price, out decimal discountPrice, out decimal taxPrice, out decimal total, out decimal discountTotal, out decimal taxMoney, out decimal taxTotal)
        {
            // Every output starts at 0, so an early error return leaves the outputs not yet
            // computed at 0.
            mDiscountPrice = 0;
            mTaxPrice = 0;
            qty = 0;
            price = 0;
            discountPrice = 0;
            taxPrice = 0;
            total = 0;
            discountTotal = 0;
            taxMoney = 0;
            taxPrice = 0;
            taxTotal = 0;

            // 第三步 计算单价与金额
            // 第1式, 折后单价 = 单价 * 扣率
            mDiscountPrice = mPrice * discount;
            // Only upper limits are checked, and nothing in this method rounds, so the results
            // keep full decimal precision.
            if (mDiscountPrice > MaxValuePriceQty)
                return string.Format("折后单价{0}过大, 请修改'单价'或'扣率'后重试!", mDiscountPrice);
            // 第2式, 含税单价 = 折后单价 * (1 + 税率)
            mTaxPrice = mDiscountPrice * (1 + taxRate);
            if (mTaxPrice > MaxValuePriceQty)
                return string.Format("含税单价{0}过大, 请修改'单价'后重试!", mTaxPrice);

            // 第3式, 金额 = 单价 * 数量
            total = mPrice * mQty;
            // Money results are checked against the two-place MaxValueTotal. Unit prices and
            // quantities are checked against MaxValuePriceQty.
            if (total > MaxValueTotal)
                return string.Format("金额{0}过大, 请修改'单价'或'数量'后重试!", total);
            // 第4式, 折扣金额 = 折后单价 * 数量
            discountTotal = mDiscountPrice * mQty;
            // 第5式, 税额 = 折后单价 * 税率 * 数量
            taxMoney = mDiscountPrice * taxRate * mQty;
            if (taxMoney > MaxValueTotal)
                return string.Format("税额过大{0}过大, 请修改'单价'或'数量'后重试!", taxMoney);
            // 第6式, 价税合计 = 折扣金额 + 税额
            taxTotal = discountTotal + taxMoney;
            if (taxTotal > MaxValueTotal)
                return string.Format("价税合计过大{0}过大, 请修改'单价'或'数量'后重试!", taxTotal);

            // 第四步 根据换算率计算除去原始单位的其他值
            if (decimal.Equals(mUnitRate, 1))
            {
                // With a rate of exactly 1, the base values are copied and the total / qty
                // division below is not needed.
                qty = mQty;
                price = mPrice;
                discountPrice = mDiscountPrice;
                taxPrice = mTaxPrice;
            }
            else
            {
                // Example: mPrice 10, mQty 3, discount 0.9, taxRate 0.13 and mUnitRate 12 give
                // mDiscountPrice 9, mTaxPrice 10.17, total 30, taxMoney 3.51 and taxTotal 30.51.
                // The base values are then qty 36, price 30/36 ≈ 0.8333, discountPrice ≈ 0.75 and
                // taxPrice ≈ 0.8475.
                qty = mQty * mUnitRate;
                // 量纲关系：qty = mQty * mUnitRate
                if (qty > MaxValuePriceQty)
                    return string.Format("基本单位数量{0}过大, 请修改'数量'或'单位换算率'后重试!", qty);
                // Total divided by base quantity equals mPrice / mUnitRate in value.
                price = total / qty;
                discountPrice = price * discount;
                if (discountPrice > MaxValuePriceQty)
                    return string.Format("基本单位折后单价{0}过大, 请修改'单价'或'单位换算率'或'扣率'后重试!", discountPrice);
                taxPrice = discountPrice * (1 + taxRate);
            }

            return null;
        }

        /// <summary>
        /// Reconciles the floating-unit quantity with the base quantity qty through floatRate, the
        /// number of base units per floating unit. An unfilled floatQty is derived from the rate,
        /// while a filled one replaces the rate.
        /// </summary>
        public static string FloatUnitProcess(string productID, int floatUnitID, decimal qty, ref decimal floatQty, ref decimal floatRate)
        {
            // floatUnitID 0 is treated as having no floating unit, so a filled floating quantity
            // is rejected. An unfilled one is still derived below.
            if (floatUnitID == 0 && !floatQty.Equals(DefaultNumberValue.PI))
                return "商品没有浮动单位, 不能填写浮动单位数量!";

            if (floatQty.Equals(DefaultNumberValue.PI))
            {
                // A zero rate counts as 1 so that it is never divided by. qty 10 with floatRate 3
                // gives 3.3333 after rounding to four places.
                floatQty = qty / (floatRate.Equals(0) ? 1 : floatRate);
                floatQty = qtyRound(floatQty);
            }
            else
            {
                if (floatQty < 0)
                    return "浮动单位数量必须大于等于零!";
                if (floatQty.Equals(0))
                {
                    // A floating quantity of 0 sets the rate to 0 instead of dividing by it.
                    floatRate = 0;
                }
                else
                {
                    if (!CheckDecimalFractionLenByType(floatQty, NumberType.Qty))
                        return "浮动单位数量小数位数不能大于4位";
                    if (!CheckDecimalSizeByType(floatQty, NumberType.Qty))
                        return "浮动单位数量过大, 请确认后重试!";
                    // The rate is recomputed from the entered quantity, so qty 10 and floatQty 4
                    // give floatRate 2.5.
                    floatRate = qty / floatQty;
                }
            }

            // Repeats the size check so that a derived floatQty also stays within the limit, not
            // only an entered one.
            if (!CheckDecimalSizeByType(floatQty, NumberType.Qty))
                return "浮动单位数量计算值过大, 请调整数量和浮动换算率后重试!";

            return null;
        }

        /// <summary>
        /// Converts qty into the unit described by rate, the number of base units per that unit.
        /// qty 24 with rate 12 gives 2, and the result is not rounded.
        /// </summary>
        public static decimal AssistantUnit(decimal rate, decimal qty)
        {
            return qty / rate;
        }

        /// <summary>
        /// 对整单进行重新统计
        /// </summary>
        /// <param name="nCompletTotal">临时变量, 如果accumulate=false, 先减"详细项", 在累积到nCompletTotal</param>
        public static void CalcTotal(ref decimal nCompletTotal, BillIndexWithBaseInfoAndTotal totalInfo, BaseBillDetail detail, bool accumulate = true)
        {
            // 累积变量不能联系在一起计算, 为了防止精度丢失
            if (accumulate)
            {
                // Passing accumulate as false removes a detail's earlier contribution, so a
                // changed detail can be subtracted and then added again.
                nCompletTotal += detail.CompleteQty * detail.OriginalCurrencyTaxPrice;
                totalInfo.CompleteQty += detail.CompleteQty;
                totalInfo.TotalQty += detail.Qty;
                totalInfo.TotalMoney += detail.TaxTotal;
                totalInfo.NTotalMoney += detail.OriginalCurrencyTaxTotal;
                totalInfo.NInvoiceMoney += detail.NInvoiceMoney;
                totalInfo.InvoiceMoney += detail.InvoiceMoney;
            }
            else
            {
                nCompletTotal -= detail.CompleteQty * detail.OriginalCurrencyTaxPrice;
                totalInfo.CompleteQty -= detail.CompleteQty;
                totalInfo.TotalQty -= detail.Qty;
                totalInfo.TotalMoney -= detail.TaxTotal;
                totalInfo.NTotalMoney -= detail.OriginalCurrencyTaxTotal;
                totalInfo.NInvoiceMoney -= detail.NInvoiceMoney;
                totalInfo.InvoiceMoney -= detail.InvoiceMoney;
            }
            // Only the running settled total is rounded, to two places away from zero, after every
            // call. Adding 3 × 1.005 = 3.015 to 0 leaves 3.02. The totalInfo sums are not rounded
            // here.
            nCompletTotal = Math.Round(nCompletTotal, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Validates the settled base quantity against the detail's base quantity qty. An unfilled
        /// value is written back as 0. A filled value must lie between 0 and qty and have at most
        /// four decimals.
        /// </summary>
        public static string CompleteQtyDetailProcess(ref decimal completeQtyWithWriteBack, decimal qty)
        {
            if (!completeQtyWithWriteBack.Equals(DefaultNumberValue.PI))
            {
                if (completeQtyWithWriteBack < 0)
                    return "已结算基本单位数量不能小于零";
            }
            else
            {
                // Writing 0 back lets the comparisons below run on a real number instead of the
                // marker.
                completeQtyWithWriteBack = 0;
            }

            if (completeQtyWithWriteBack > qty)
                return "已结算基本单位数量不能大于基本单位数量!";

            if (!CheckDecimalFractionLenByType(completeQtyWithWriteBack, NumberType.Qty))
                return "已结算基本单位数量小数不能大于4位!";
            if (!CheckDecimalSizeByType(completeQtyWithWriteBack, NumberType.Qty))
                return "已结算基本单位数量过大, 请确认后重试!";

            return null;
        }

        /// <summary>
        /// Checks a settled original-currency amount without changing it, and an unfilled value
        /// passes untouched. Negative values are rejected unless allowNegative is true, and at most
        /// two decimals are allowed.
        /// </summary>
        public static string NCompleteTotalChecker(ref decimal nCompleteTotal, bool allowNegative = false)
        {
            if (!nCompleteTotal.Equals(DefaultNumberValue.PI) && !allowNegative && nCompleteTotal < 0)
                return "已结算原币金额不能小于零!";

            if (!nCompleteTotal.Equals(DefaultNumberValue.PI))
            {
                if (!CheckDecimalFractionLenByType(nCompleteTotal, NumberType.Total))
                    return "已结算原币金额小数位数不能大于2位!";
                if (!CheckDecimalSizeByType(nCompleteTotal, NumberType.Total))
                    return "已结算原币金额过大!";
            }

            return null;
        }

        /// <summary>
        /// Reconciles the header's settled original-currency amount with nCompleteTotal, the total
        /// from the details. It then derives the local-currency CompleteTotal.
        /// </summary>
        public static string NCompleteTotalProcess(BillIndexWithBaseInfoAndTotal billIndex, decimal nCompleteTotal, int ct)
        {
            // An unfilled header takes the detail total. A filled header that differs is an error
            // only when ct is non-zero; otherwise the header value is kept.
            if (billIndex.NCompleteTotal.Equals(DefaultNumberValue.PI))
            {
                billIndex.NCompleteTotal = nCompleteTotal;
            }
            else if (!billIndex.NCompleteTotal.Equals(nCompleteTotal) && ct != 0)
            {
                return "按商品结算时，表头已结算金额与表体合计金额不一致";
            }

            // The bound follows the sign of the bill total. With a positive NTotalMoney the
            // settled amount may not exceed it. With a zero or negative total it may not fall
            // below it, so -50 settled against -40 fails.
            if (billIndex.NTotalMoney > 0)
            {
                if (billIndex.NCompleteTotal > billIndex.NTotalMoney)
                    return "已结算原币金额不能大于本单总金额";
            }
            else
            {
                if (billIndex.NCompleteTotal < billIndex.NTotalMoney)
                    return "已结算原币金额不能大于本单总金额";
            }

            // 2 本币已结算金额
            if (billIndex.IsStandardMoney)
                billIndex.CompleteTotal = billIndex.NCompleteTotal;
            else
            {
                // A non-standard currency is converted through CurrencyRate: OC_Division divides
                // and any other calcType multiplies. 100 at rate 8 gives 12.5 or 800, and the
                // result is not rounded.
                if (billIndex.calcType == CalcType.OC_Division)
                    billIndex.CompleteTotal = billIndex.NCompleteTotal / billIndex.CurrencyRate;
                else
                    billIndex.CompleteTotal = billIndex.NCompleteTotal * billIndex.CurrencyRate;
            }

            return null;
        }

        /// <summary>
        /// For serial-number-controlled products the base quantity must be whole. Convert.ToInt32
        /// rounds to the nearest integer, so 2.5 becomes 2, differs from 2.5 and is rejected, while
        /// 3.0 passes.
        /// </summary>
        public static string ProductWithSerialNumberQtyCheck(decimal qty, bool ifSerialNumberControl)
        {
            if (!ifSerialNumberControl)
                return null;

            int intQty = Convert.ToInt32(qty);
            if (!((decimal)intQty).Equals(qty))
                return "严密序列号商品基本单位数量必须为整数!";

            return null;
        }

        /// <summary>
        /// Derives or validates the invoiced original-currency amount and returns the local amount
        /// in invoiceMoney. invoiceQty is passed by value, so setting it to 0 only affects this
        /// call.
        /// </summary>
        public static string InvoiceMoneyCalc(decimal invoiceQty, decimal originalCurrencyTaxPrice, ref decimal nInvoiceMoney, out decimal invoiceMoney, bool isStandardMoney, CalcType calcType, decimal currencyRate)
        {
            invoiceMoney = 0;
            // When no amount is entered, it is computed as quantity times tax price, with an
            // unfilled quantity counting as 0. A quantity of 4 at a tax price of 12.5 gives 50.
            if (nInvoiceMoney.Equals(DefaultNumberValue.PI))
            {
                if (!invoiceQty.Equals(DefaultNumberValue.PI) && invoiceQty < 0)
                    return "已开票数量不能小于零!";
                if (invoiceQty.Equals(DefaultNumberValue.PI))
                    invoiceQty = 0;
                nInvoiceMoney = invoiceQty * originalCurrencyTaxPrice;
            }
            else
            {
                // When an amount is entered, a missing quantity is rejected. When both are
                // present, both must be non-negative and must be either both zero or both
                // non-zero.
                if (invoiceQty.Equals(DefaultNumberValue.PI))
                {
                    invoiceQty = 0;
                    if (!nInvoiceMoney.Equals(DefaultNumberValue.PI))
                        return "请填写开票数量!";

                    nInvoiceMoney = 0;
                }
                else
                {
                    if (nInvoiceMoney < 0)
                        return "已开票原币金额不能小于零!";
                    if (invoiceQty < 0)
                        return "已开票数量不能小于零!";
                    if (nInvoiceMoney > 0 && invoiceQty == 0)
                        return "开票金额不为零时, 开票数量不能为零!";
                    if (invoiceQty > 0 && nInvoiceMoney == 0)
                        return "开票数量不为零时, 开票金额不能为零!";
                }
            }

            if (isStandardMoney)
                invoiceMoney = nInvoiceMoney;
            else
            {
                // A calcType outside the two cases leaves invoiceMoney at 0. Neither conversion
                // rounds.
                switch (calcType)
                {
                    case CalcType.OC_Division:
                        invoiceMoney = nInvoiceMoney / currencyRate;
                        break;
                    case CalcType.OC_Multiplication:
                        invoiceMoney = nInvoiceMoney * currencyRate;
                        break;
                }
            }

            return null;
        }

        #region 内部各种公用检查和处理

        // 大于len位的小数必须是0
        private static bool checkDecimalFractionLen(decimal num, int len)
        {
            // Scans the decimal's text from the right. Trailing zeros are skipped, then every
            // character up to the '.' counts as a decimal place. "1.23450" counts 4 and passes
            // with len 4, "1.23456" counts 5 and fails, and text with no '.' passes.
            string snum = num.ToString();

            int len1 = 0;
            bool passCurt = false;
            bool hasPoint = false;
            for (int i = snum.Length - 1; i > 0; i--)
            {
                // 还没有找到不为0的数字的话不处理
                if (snum[i] == '0' && !passCurt)
                {
                    continue;
                }
                // 找到小数点终止
                if (snum[i] == '.')
                {
                    hasPoint = true;
                    break;
                }

                // Once a non-zero digit has been seen, inner zeros count as well, so "1.2030"
                // gives 3.
                len1++;
                passCurt = true;
            }

            if (len1 > len && hasPoint)
                return false;
            return true;
        }

        /// <summary>
        /// Upper limit for money amounts: ten integer digits and two decimals.
        /// </summary>
        private static readonly decimal MaxValueTotal = 9999999999.99M;
        /// <summary>
        /// Upper limit for prices, quantities and discount rates: ten integer digits and four
        /// decimals. For every listed type only the upper side is checked, so negative values pass
        /// CheckDecimalSizeByType.
        /// </summary>
        private static readonly decimal MaxValuePriceQty = 9999999999.9999M;

        // 大于4位的必须只允许是0
        public static bool CheckDecimalFractionLenByType(decimal num, NumberType type)
        {
            // Total allows two decimal places and the other three types allow four. An unlisted
            // type fails.
            switch (type)
            {
                case NumberType.Qty:
                case NumberType.Price:
                case NumberType.DiscountRate:
                    return checkDecimalFractionLen(num, 4);
                case NumberType.Total:
                    return checkDecimalFractionLen(num, 2);
            }
            return false;
        }

        public static bool CheckDecimalSizeByType(decimal num, NumberType type)
        {
            // Only an upper bound is applied, and an unlisted type fails.
            switch (type)
            {
                case NumberType.Qty:
                case NumberType.Price:
                case NumberType.DiscountRate:
                    return num <= MaxValuePriceQty;
                case NumberType.Total:
                    return num <= MaxValueTotal;
            }
            return false;
        }

        /// <summary>
        /// Chooses which precision and size limit the two shared checks apply.
        /// </summary>
        public enum NumberType : int
        {
            Qty = 0,    // 数量
            Price = 1,  // 单价
            Total = 2,  // 金额
            DiscountRate = 3, // 扣率
        }

        /// <summary>
        /// Rounds to four places with midpoints away from zero, so 1.23455 becomes 1.2346.
        /// totalRound uses two places, turning 2.345 into 2.35, and the other helpers behave like
        /// this one.
        /// </summary>
        public static decimal priceRound(decimal sor)
        {
            return Math.Round(sor, 4, MidpointRounding.AwayFromZero);
        }
        public static decimal totalRound(decimal sor)
        {
            return Math.Round(sor, 2, MidpointRounding.AwayFromZero);
        }
        public static decimal qtyRound(decimal sor)
        {
            return Math.Round(sor, 4, MidpointRounding.AwayFromZero);
        }
        public static decimal discountRound(decimal sor)
        {
            return Math.Round(sor, 4, MidpointRounding.AwayFromZero);
        }
        public static decimal taxRound(decimal sor)
        {
            return Math.Round(sor, 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// 处理是否为整数
        /// </summary>
        public static bool CheckInt(decimal sor)
        {
            // Convert.ToInt64 rounds to the nearest integer, so the equality holds only for whole
            // values. 13 passes and 13.5 does not.
            long result = Convert.ToInt64(sor);
            if (sor.Equals(result))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts only a positive original-currency amount with at most two decimals. It converts
        /// the amount with currencyRate, dividing for OC_Division and multiplying otherwise, then
        /// rounds to two places. 100 at rate 6.5 by multiplication gives 650.00.
        /// </summary>
        public static string ProcessNTotal(decimal nTotal, out decimal total, CalcType calcType, decimal currencyRate)
        {
            total = 0;
            if (nTotal == 0) return "原币金额不能为空或为零!";
            if (nTotal < 0) return "原币金额不能小于0!";
            if (!CheckDecimalFractionLenByType(nTotal, NumberType.Total)) return "原币金额小数位数不能大于两位!";
            if (!CheckDecimalSizeByType(nTotal, NumberType.Total)) return "原币金额过大, 请确认后重试!";


            if (calcType == CalcType.OC_Division) total = nTotal / currencyRate;
            else total = nTotal * currencyRate;
            total = totalRound(total);

            // The converted amount is checked again, because applying the rate can push a valid
            // amount past the limit.
            if (!CheckDecimalSizeByType(total, NumberType.Total)) return "本币金额过大, 请调整原币金额后重试!";

            return null;
        }
        #endregion 内部各种公用检查和处理
    }
}
