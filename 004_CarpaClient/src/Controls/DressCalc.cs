/*
 * Keeps the money fields of one row, held in an IHashObject, consistent when one of them is
 * edited. Change(ho, fieldName) looks up the handler registered for the edited field. Each handler
 * recomputes the fields that depend on it, generally from quantity and price to total, then
 * discount total, bargain total, tax amount, tax-inclusive total and the unit prices. Some edits
 * instead back-solve upstream values such as discount, total or convert. An EModifyType value
 * passed down the chain records where the edit started, so shared steps can choose which formula
 * to use; every result is rounded through _GetDigitsValue and written back into the same
 * IHashObject, which is also returned.
 */
using System;
using System.Collections.Generic;

using Carpa.Collections;

namespace CarpaClient.Controls
{
    /// <summary>
    /// Only the field-digit table and the handler dictionary persist between calls; no row data is
    /// kept, so one instance can serve many rows.
    /// </summary>
    class DressCalc : IDressCalc
    {
        #region 字段和构造函数
        /// <summary>
        /// Decimal places per field name, read by _GetDigitsValue; a field absent from this table
        /// is rounded to 4 places.
        /// </summary>
        IDictionary<string, int> fieldDigits = null;

        /// <summary>
        /// A null table is rejected up front because every rounding call reads it; the handlers are
        /// then registered so Change can dispatch immediately.
        /// </summary>
        public DressCalc(IDictionary<string, int> fieldDigits)
        {
            if (fieldDigits == null)
            {
                throw new System.InvalidProgramException("开发错误，fieldDigits不能为NULL");
            }
            this.fieldDigits = fieldDigits;

            InitDoChangeList();
        }

        #endregion
        #region 计算
        /// <summary>
        /// Total = quantity × price, rounded to the total field's places; e.g. 3 × 19.99 = 59.97.
        /// </summary>
        IHashObject CalcTotal(IHashObject ho)
        {
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            decimal price = ho.GetValue<decimal>(DressClientSettings.PriceField);

            decimal totalValue = qty * price;
            totalValue = _GetDigitsValue(totalValue, DressClientSettings.TotalField);

            ho[DressClientSettings.TotalField] = totalValue;
            return ho;
        }

        /// <summary>
        /// A row with no rate key, or a null rate, is returned untouched. Otherwise the second-unit
        /// sum is quantity × rate (2.5 × 12 = 30), rounded to its own places, and the mark text is
        /// rebuilt.
        /// </summary>
        IHashObject CalcQtySum(IHashObject ho)
        {
            if (!ho.ContainsKey(DressClientSettings.DoubleUnitRateField)
                || ho[DressClientSettings.DoubleUnitRateField] == null)
                return ho;
            decimal rate = ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField, 1M);
            ho[DressClientSettings.DoubleUnitQtySum2] = _GetDigitsValue(ho.GetValue<decimal>(DressClientSettings.QtyField) * rate, DressClientSettings.DoubleUnitQtySum2);
            if (ho[DressClientSettings.DoubleUnitQtySum2] != null)
            {
                ho[DressClientSettings.DoubleUnitMark] = GetDBUnitMark(ho);
            }
            return ho;
        }

        /// <summary>
        /// Builds text that splits a quantity into a whole part and a remainder, each followed by a
        /// unit name. With SingleUnit set, quantity 2.5 at rate 12 gives 2 followed by unit1, then
        /// 0.5 × 12 = 6 followed by the second unit. Otherwise the whole part of the second-unit
        /// sum comes first and its fraction is divided by the rate.
        /// </summary>
        string GetDBUnitMark(IHashObject ho)
        {
            string dbUnitMark = String.Empty;
            decimal big = 0;
            decimal small = 0;
            if (ho.GetValue<bool>(DressClientSettings.SingleUnit))
            {
                big = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.QtyField)));
                small = (ho.GetValue<decimal>(DressClientSettings.QtyField) - big) * ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                dbUnitMark = String.Format("{0}{1}{2}{3}", big.ToString(), ho.GetValue<string>("unit1"), _GetDigitsValue(small, DressClientSettings.QtyField).ToString(), ho.GetValue<string>(DressClientSettings.DoubleUnit2Field));
            }
            else
            {
                big = Convert.ToDecimal(System.Math.Floor(ho.GetValue<double>(DressClientSettings.DoubleUnitQtySum2)));
                // A zero rate leaves the fractional part at 0 instead of dividing.
                decimal unitRate = ho.GetValue<decimal>(DressClientSettings.DoubleUnitRateField);
                small = unitRate == 0 ? 0M : (ho.GetValue<decimal>(DressClientSettings.DoubleUnitQtySum2) - big) / unitRate;
                dbUnitMark = String.Format("{0}{1}{2}{3}", big.ToString(), ho.GetValue<string>(DressClientSettings.DoubleUnit2Field), _GetDigitsValue(small, DressClientSettings.QtyField).ToString(), ho.GetValue<string>("unit1"));
            }
            return dbUnitMark;
        }

        /// <summary>
        /// Retail total = quantity × retail price, rounded to its own places; no other calculation
        /// in this class reads it.
        /// </summary>
        IHashObject CalcRetailTotal(IHashObject ho)
        {
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            decimal retailPrice = ho.GetValue<decimal>(DressClientSettings.RetailPriceField);

            decimal value = qty * retailPrice;
            value = _GetDigitsValue(value, DressClientSettings.RetailTotalField);

            ho[DressClientSettings.RetailTotalField] = value;
            return ho;
        }



        /// <summary>
        /// Discount total = quantity × discount price, rounded, so the discount price must already
        /// be current when this runs.
        /// </summary>
        IHashObject CalcDiscountTotal(IHashObject ho)
        {
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            decimal discountPrice = ho.GetValue<decimal>(DressClientSettings.DiscountPriceField);

            decimal value = qty * discountPrice;
            value = _GetDigitsValue(value, DressClientSettings.DiscountTotalField);

            ho[DressClientSettings.DiscountTotalField] = value;
            return ho;
        }

        /// <summary>
        /// Bargain total = discount total × VIP discount / 100 − convert, where a missing VIP
        /// discount counts as 100; e.g. 200 × 90 / 100 − 5 = 175. For a price-first edit the
        /// discount total is refreshed first so it reflects the new price.
        /// </summary>
        IHashObject CalcBargainTotal(IHashObject ho, EModifyType modifyType)
        {
            //掌柜折算 = 折后金额 - 转账金额
            if (modifyType == EModifyType.PrePrice)
                CalcDiscountTotal(ho);

            decimal discountTotal = ho.GetValue<decimal>(DressClientSettings.DiscountTotalField);
            decimal vipDiscount = 100;
            if (ho.ContainsKey(DressClientSettings.VipDiscountField))
            {
                vipDiscount = ho.GetValue<decimal>(DressClientSettings.VipDiscountField);
            }
            decimal convert = ho.GetValue<decimal>(DressClientSettings.ConvertField);

            decimal value = discountTotal * vipDiscount / 100 - convert;
            value = _GetDigitsValue(value, DressClientSettings.BargainTotalField);

            ho[DressClientSettings.BargainTotalField] = value;
            return ho;
        }

        /// <summary>
        /// Tax is rounded before it is added, so the tax-inclusive total is bargain total plus the
        /// rounded tax: 100 at rate 13 gives tax 13 and total 113.
        /// </summary>
        IHashObject CalcTax_Total(IHashObject ho)
        {
            decimal bargainTotal = ho.GetValue<decimal>(DressClientSettings.BargainTotalField);
            decimal taxRate = ho.GetValue<decimal>(DressClientSettings.TaxRateField);

            decimal taxTotal = bargainTotal * taxRate / 100;
            taxTotal = _GetDigitsValue(taxTotal, DressClientSettings.TaxTotalField);

            decimal value = bargainTotal + taxTotal;
            value = _GetDigitsValue(value, DressClientSettings.Tax_TotalField);

            ho[DressClientSettings.TaxTotalField] = taxTotal;
            ho[DressClientSettings.Tax_TotalField] = value;
            return ho;
        }

        /// <summary>
        /// Back-derives the unit price as total / quantity; a zero quantity leaves the price as it
        /// was instead of dividing by zero.
        /// </summary>
        IHashObject CalcPrice(IHashObject ho)
        {
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            if (qty == 0)
            {
                return ho;
            }
            decimal total = ho.GetValue<decimal>(DressClientSettings.TotalField);

            decimal value = total / qty;
            value = _GetDigitsValue(value, DressClientSettings.PriceField);

            ho[DressClientSettings.PriceField] = value;
            return ho;
        }

        /// <summary>
        /// Two formulas are used. When quantity is zero or the edit began at price or discount, the
        /// result is price × discount / 100, with a missing discount counted as 100, so 50 at 80
        /// gives 40. Otherwise it is discount total / quantity, so a typed discount total takes
        /// precedence over the percentage.
        /// </summary>
        IHashObject CalcDiscountPrice(IHashObject ho, EModifyType modifyType)
        {
            //指定义数量为零时应由折后金额计算 或 当折后金额/折扣差生时 也应由 折后金额计算
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            decimal value = 0;
            if (qty == 0 || modifyType == EModifyType.PrePrice || modifyType == EModifyType.PreDiscount)
            {
                decimal price = ho.GetValue<decimal>(DressClientSettings.PriceField);
                decimal discount = 100;
                if (ho.ContainsKey(DressClientSettings.DiscountField))
                {
                    discount = ho.GetValue<decimal>(DressClientSettings.DiscountField);
                }
                value = price * discount / 100;
            }
            else
            {
                decimal total = ho.GetValue<decimal>(DressClientSettings.DiscountTotalField);
                value = total / qty;
            }
            value = _GetDigitsValue(value, DressClientSettings.DiscountPriceField);

            ho[DressClientSettings.DiscountPriceField] = value;
            return ho;
        }

        /// <summary>
        /// Rows with no rate get a stored 0, so later reads find a value. With zero quantity the
        /// price is discount price × (rate + 100) / 100, e.g. 40 at 13 gives 45.2; otherwise it is
        /// the tax-inclusive total / quantity.
        /// </summary>
        IHashObject CalcTaxPrice(IHashObject ho)
        {
            if (!ho.ContainsKey(DressClientSettings.TaxRateField))
            {
                //NOTE: 如果税率不存在则默认为0,和值为0是等同的
                ho[DressClientSettings.TaxRateField] = 0;
            }
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            decimal value = 0;
            if (qty == 0)
            {
                decimal discountPrice = ho.GetValue<decimal>(DressClientSettings.DiscountPriceField);
                decimal taxRate = ho.GetValue<decimal>(DressClientSettings.TaxRateField);
                value = discountPrice * (taxRate + 100) / 100;
            }
            else
            {
                decimal tax_total = ho.GetValue<decimal>(DressClientSettings.Tax_TotalField);
                value = tax_total / qty;
            }
            value = _GetDigitsValue(value, DressClientSettings.TaxPriceField);

            ho[DressClientSettings.TaxPriceField] = value;
            return ho;
        }


        #endregion

        #region 字段修改时的调哟么

        #region 参数与方法

        /// <summary>
        /// Shared signature for every handler: it takes the row, changes it in place and returns
        /// it.
        /// </summary>
        delegate IHashObject DoChange(IHashObject ho);
        /// <summary>
        /// Records where a recalculation chain started; TotalChange, _DiscountTotalChange and
        /// _BargainTotalChange branch on it to decide which fields to recompute and which to keep.
        /// </summary>
        enum EModifyType
        {
            Precursive,//前置
            PreQty,//数量前置
            PrePrice,//单价前置
            PreDiscount,//标牌折前置
            Exterior,//本身
            Behind,//后置
        }
        /// <summary>
        /// 字段和调用方法的字典
        /// </summary>
        IDictionary<string, DoChange> doChangeDict = null;


        /// <summary>
        /// 初始化调用字段与方法的映射字典
        /// </summary>
        void InitDoChangeList()
        {
            // Dictionary.Add throws if two of these setting constants hold the same name. The
            // discount price field is not registered here, so Change rejects it.
            doChangeDict = new Dictionary<string, DoChange>();
            // The allot-code fields share the quantity handler, so editing any of them reruns the
            // full chain.
            doChangeDict.Add(DressClientSettings.QtyField, QtyChange);
            doChangeDict.Add(DressClientSettings.AllotCodeField, QtyChange);
            doChangeDict.Add(DressClientSettings.AllotCodeNameField, QtyChange);
            doChangeDict.Add(DressClientSettings.AllotCodeQtyField, QtyChange);
            doChangeDict.Add(DressClientSettings.PriceField, PriceChange);
            doChangeDict.Add(DressClientSettings.TotalField, TotalChange);
            doChangeDict.Add(DressClientSettings.DiscountField, DiscountChange);
            doChangeDict.Add(DressClientSettings.DiscountTotalField, DiscountTotalChange);
            doChangeDict.Add(DressClientSettings.VipDiscountField, VipDiscountChange);
            doChangeDict.Add(DressClientSettings.ConvertField, ConvertChange);
            doChangeDict.Add(DressClientSettings.BargainTotalField, BargainTotalChange);
            doChangeDict.Add(DressClientSettings.TaxRateField, TaxRateChange);
            doChangeDict.Add(DressClientSettings.TaxTotalField, TaxTotalChange);
            doChangeDict.Add(DressClientSettings.Tax_TotalField, Tax_TotalChange);
        }

        /// <summary>
        /// 当对应字段的值该变时，调用的方法
        /// </summary>
        IHashObject Change(IHashObject ho, string fieldName)
        {
            DoChange dc = null;
            if (doChangeDict.TryGetValue(fieldName, out dc))
            {
                return dc(ho);
            }

            // A field with no registered handler is treated as a programming error rather than
            // ignored.
            throw new System.InvalidProgramException("开发错误，对不存在的字段调用了Chang");
        }

        #endregion
        /// <summary>
        /// With no field name, the whole row is recomputed starting from quantity.
        /// </summary>
        IHashObject Change(IHashObject ho)
        {
            return QtyChange(ho);
        }
        /// <summary>
        /// 数量改变
        /// </summary>
        public IHashObject QtyChange(IHashObject ho)
        {
            // Total must be computed here because TotalChange with PreQty does not recompute it,
            // and the existing discount price is kept because _DiscountTotalChange skips it for
            // PreQty.
            CalcQtySum(ho);//后面的计算要用到QTY这里先计算了
            CalcTotal(ho);
            CalcRetailTotal(ho);

            return TotalChange(ho, EModifyType.PreQty);
        }
        public IHashObject PriceChange(IHashObject ho)
        {
            // After total, TotalChange with PrePrice sets the discount price from price ×
            // discount, recomputes bargain total and tax, and finally refreshes the discount
            // total.
            CalcTotal(ho);

            return TotalChange(ho, EModifyType.PrePrice);
        }

        public IHashObject TotalChange(IHashObject ho)
        {
            return TotalChange(ho, EModifyType.Exterior);
        }

        /// <summary>
        /// Precursive and PreQty refresh the discount total and continue downward. PrePrice runs
        /// the discount chain first and recalculates the discount total afterward. Exterior means
        /// the total itself was typed, so price is back-derived before the chain continues. Behind
        /// only back-derives price and is reached when the total was solved from a discount total.
        /// </summary>
        IHashObject TotalChange(IHashObject ho, EModifyType modifyType)
        {
            if (modifyType == EModifyType.Precursive || modifyType == EModifyType.PreQty)
            {
                CalcDiscountTotal(ho);

                return _DiscountTotalChange(ho, modifyType);
            }
            else
            {
                if (modifyType == EModifyType.PrePrice)
                {
                    _DiscountTotalChange(ho, modifyType);

                    CalcDiscountTotal(ho);
                }

                if (modifyType == EModifyType.Exterior)
                {
                    CalcPrice(ho);

                    CalcDiscountTotal(ho);

                    return _DiscountTotalChange(ho, EModifyType.Precursive);
                }
                else if (modifyType == EModifyType.Behind)
                {
                    return CalcPrice(ho);
                }

                return ho;
            }
        }

        public IHashObject DiscountChange(IHashObject ho)
        {
            // The discount price starts as price × discount, then the discount total follows from
            // it, and the Precursive pass carries on to bargain total and tax.
            CalcDiscountPrice(ho, EModifyType.PreDiscount);

            CalcDiscountTotal(ho);

            return _DiscountTotalChange(ho, EModifyType.Precursive);
        }

        /// <summary>
        /// 这个方法看似是开发错误，而服务器不使用此功能，但却被ChangeGridNode用到，考虑到要同时支持表格与表单，要用
        /// 法的组织要换地方，暂时留有这个。
        /// </summary>
        public IHashObject DiscountPriceChange(IHashObject ho)
        {
            // With nonzero quantity, the discount total becomes quantity × discount price and the
            // Exterior chain back-solves discount before continuing. With zero quantity the row is
            // returned unchanged.
            decimal qty = ho.GetValue<decimal>(DressClientSettings.QtyField);
            if (qty != 0)
            {
                decimal discountPrice = ho.GetValue<decimal>(DressClientSettings.DiscountPriceField);

                decimal value = qty * discountPrice;
                value = _GetDigitsValue(value, DressClientSettings.DiscountTotalField);

                ho[DressClientSettings.DiscountTotalField] = value;
                return _DiscountTotalChange(ho, EModifyType.Exterior);
            }
            return ho;
        }

        public IHashObject DiscountTotalChange(IHashObject ho)
        {
            return _DiscountTotalChange(ho, EModifyType.Exterior);
        }

        /// <summary>
        /// PreQty keeps the existing discount price, and every other mode recomputes it first.
        /// Precursive, PreQty and PrePrice then go straight to bargain total and tax. Exterior also
        /// back-solves discount or total, then recomputes the discount price because that step may
        /// have changed the discount it reads. Behind only back-solves.
        /// </summary>
        IHashObject _DiscountTotalChange(IHashObject ho, EModifyType modifyType)
        {
            if (modifyType != EModifyType.PreQty)
                CalcDiscountPrice(ho, modifyType);

            //ME.ERP针对小票录入做的优化
            if (modifyType == EModifyType.Precursive
                || modifyType == EModifyType.PreQty
                || modifyType == EModifyType.PrePrice)
            {
                CalcBargainTotal(ho, modifyType);

                return _BargainTotalChange(ho, EModifyType.Precursive);
            }
            else if (modifyType == EModifyType.Exterior)
            {
                _DoDiscountTotalChange(ho);

                CalcDiscountPrice(ho, modifyType);

                CalcBargainTotal(ho, modifyType);

                return _BargainTotalChange(ho, EModifyType.Precursive);
            }
            else if (modifyType == EModifyType.Behind)
            {
                _DoDiscountTotalChange(ho);
            }

            return ho;
        }

        /// <summary>
        /// With a nonzero total, the discount percentage is derived: a discount total of 170 on a
        /// total of 200 gives 85. With a zero total, the total is solved from the discount instead
        /// (missing counts as 100): 160 at 80 gives 200, and price follows through TotalChange with
        /// Behind. A zero discount cannot be inverted, so the discount total is reset to 0.
        /// </summary>
        void _DoDiscountTotalChange(IHashObject ho)
        {
            decimal total = ho.GetValue<decimal>(DressClientSettings.TotalField);
            decimal discountTotal = ho.GetValue<decimal>(DressClientSettings.DiscountTotalField);
            decimal discount = 100;
            if (total != 0)
            {
                discount = discountTotal * 100 / total;
                discount = _GetDigitsValue(discount, DressClientSettings.DiscountField);

                ho[DressClientSettings.DiscountField] = discount;
            }
            else
            {
                if (ho.ContainsKey(DressClientSettings.DiscountField))
                {
                    discount = ho.GetValue<decimal>(DressClientSettings.DiscountField);
                }
                if (discount == 0)
                {
                    ho[DressClientSettings.DiscountTotalField] = 0;
                }
                else
                {
                    total = discountTotal * 100 / discount;
                    total = _GetDigitsValue(total, DressClientSettings.TotalField);

                    ho[DressClientSettings.TotalField] = total;
                    TotalChange(ho, EModifyType.Behind);
                }
            }
        }

        /// <summary>
        /// A VIP discount only enters the bargain total formula, so bargain total and then tax are
        /// recomputed.
        /// </summary>
        public IHashObject VipDiscountChange(IHashObject ho)
        {
            CalcBargainTotal(ho, EModifyType.Precursive);

            return _BargainTotalChange(ho, EModifyType.Precursive);
        }

        /// <summary>
        /// Takes the same path as VipDiscountChange, since convert is the other input of the
        /// bargain total.
        /// </summary>
        public IHashObject ConvertChange(IHashObject ho)
        {
            CalcBargainTotal(ho, EModifyType.Precursive);

            return _BargainTotalChange(ho, EModifyType.Precursive);
        }

        public IHashObject BargainTotalChange(IHashObject ho)
        {
            return _BargainTotalChange(ho, EModifyType.Exterior);
        }

        /// <summary>
        /// Precursive assumes the bargain total is current and recomputes tax. Exterior means the
        /// bargain total was typed, so convert is back-solved first to keep the bargain formula
        /// balanced. Behind only back-solves convert and is used after Tax_TotalChange.
        /// </summary>
        IHashObject _BargainTotalChange(IHashObject ho, EModifyType modifyType)
        {
            if (modifyType == EModifyType.Precursive)
            {
                CalcTax_Total(ho);

                return CalcTaxPrice(ho);
            }
            else if (modifyType == EModifyType.Exterior)
            {
                _GetConvertByBargainTotal(ho);

                CalcTax_Total(ho);

                return CalcTaxPrice(ho);
            }
            else if (modifyType == EModifyType.Behind)
            {
                return _GetConvertByBargainTotal(ho);
            }

            return ho;
        }

        /// <summary>
        /// Inverse of CalcBargainTotal: convert = discount total × VIP / 100 − bargain total, so
        /// 200 at 90 with a bargain total of 175 gives 5.
        /// </summary>
        IHashObject _GetConvertByBargainTotal(IHashObject ho)
        {
            decimal discountTotal = ho.GetValue<decimal>(DressClientSettings.DiscountTotalField);
            decimal vipDiscount = 100;
            if (ho.ContainsKey(DressClientSettings.VipDiscountField))
            {
                vipDiscount = ho.GetValue<decimal>(DressClientSettings.VipDiscountField);
            }
            decimal bargainTotal = ho.GetValue<decimal>(DressClientSettings.BargainTotalField);

            decimal value = discountTotal * vipDiscount / 100 - bargainTotal;
            value = _GetDigitsValue(value, DressClientSettings.ConvertField);

            ho[DressClientSettings.ConvertField] = value;
            return ho;
        }

        /// <summary>
        /// A rate change affects only the tax amount, the tax-inclusive total and the tax price.
        /// </summary>
        public IHashObject TaxRateChange(IHashObject ho)
        {
            CalcTax_Total(ho);

            return CalcTaxPrice(ho);
        }

        /// <summary>
        /// An edited tax amount triggers no recalculation; the row is returned as it is.
        /// </summary>
        IHashObject TaxTotalChange(IHashObject ho)
        {
            return ho;
        }

        /// <summary>
        /// Solves backward from a typed tax-inclusive total: 113 at rate 13 gives bargain 100 and
        /// tax 13. Each is rounded on its own, so their sum can differ from the typed value by a
        /// rounding step. Tax price is then refreshed and convert back-solved, while the discount
        /// fields are left alone.
        /// </summary>
        public IHashObject Tax_TotalChange(IHashObject ho)
        {
            decimal tax_total = ho.GetValue<decimal>(DressClientSettings.Tax_TotalField);
            decimal taxRate = ho.GetValue<decimal>(DressClientSettings.TaxRateField);

            decimal bargainTotal = tax_total * 100 / (100 + taxRate);
            bargainTotal = _GetDigitsValue(bargainTotal, DressClientSettings.BargainTotalField);
            decimal taxTotal = bargainTotal * taxRate / 100;
            taxTotal = _GetDigitsValue(taxTotal, DressClientSettings.TaxTotalField);

            ho[DressClientSettings.BargainTotalField] = bargainTotal;
            ho[DressClientSettings.TaxTotalField] = taxTotal;

            CalcTaxPrice(ho);

            return _BargainTotalChange(ho, EModifyType.Behind);
        }
        #endregion

        #region 工具方法

        #region 得到指定字段的小数位数

        /// <summary>
        /// Adds 10^-(5+digits) to the absolute value, rounds to the field's places (4 if unlisted),
        /// then restores the sign. The tiny addend lifts exact midpoints past the half: with 2
        /// places, 2.345 becomes 2.35 and −2.345 becomes −2.35, rather than 2.34 under Math.Round's
        /// default to-even rule.
        /// </summary>
        private decimal _GetDigitsValue(decimal dValue, string fieldName)
        {
            int digits;
            if (fieldDigits.ContainsKey(fieldName))
            {
                digits = fieldDigits[fieldName];
            }
            else
            {
                digits = 4;
            }
            decimal result = dValue;
            int precision = 5;
            result = System.Math.Sign(dValue) * System.Math.Round(System.Math.Abs(dValue) + Convert.ToDecimal(System.Math.Pow(10, -precision - digits)), digits);

            return result;
        }

        /// <summary>
        /// 取得指定字段的小数位数取整后的值
        /// </summary>
        decimal _GetDigitsValue(IHashObject ho, string fieldName)
        {
            // Reads the field from the row as a decimal and applies the same per-field rounding.
            decimal OrigValue = ho.GetValue<decimal>(fieldName);
            decimal result = _GetDigitsValue(OrigValue, fieldName);
            return result;
        }
        #endregion


        #endregion
    }
}
