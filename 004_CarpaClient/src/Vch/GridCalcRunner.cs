/*
 * Recalculates the linked money fields of a goods bill row whenever one of them is edited:
 * quantity, price, discount, discounted price, tax rate, tax-included price and their totals. Grid
 * handlers locate the row and pass its hash to a row method, then write the hash back with
 * ModifyRowData. Most handlers take the row from the event's row index, or the selected row when e
 * is null. Row methods copy the hash into a typed _TaxDiscountRowData, compute, and FillHash back
 * before calling the _calc helpers, because those helpers read the hash again. The bill-wide tax
 * and discount methods push one value into each row with a non-empty typeid in the bill's three
 * grids.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using System.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vch
{
    public class GridCalcRunner
    {
        /// <summary>
        /// The owning bill UI, set only by the one-argument constructor; the bill-wide tax and
        /// discount methods and CalcNTotalSPChange reach the form, grids, currency and exchange
        /// rate through it.
        /// </summary>
        private GoodsBillUI Pack;
        public GridCalcRunner(GoodsBillUI pack)
        {
            this.Pack = pack;
        }
        /// <summary>
        /// With this constructor Pack stays null, so CalcNTotalSPChange copies ntotal into total
        /// unchanged.
        /// </summary>
        public GridCalcRunner()
        {
        }
        /// <summary>
        /// Uses the event's row index, or the grid's selected row when e is null; a negative index
        /// or a row with no data leaves the grid untouched.
        /// </summary>
        public void doQtyChange(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (_data == null)
                return;
            QtyChange(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// An empty or null quantity clears the three totals and both assistant-unit fields; any
        /// other quantity recalculates the assistant units and all three totals from the prices
        /// already in the row.
        /// </summary>
        public void QtyChange(IHashObject _data)
        {
            if (string.IsNullOrEmpty(_data.GetValue<string>("qty")))
            {
                _data["total"] = null;
                _data["taxtotal"] = null;
                _data["discounttotal"] = null;
                _data["assistantunit"] = null;
                _data["assistantunit1"] = null;
            }
            else
            {
                this.calcAllTotal(_data);
            }
        }
        /// <summary>
        /// Same row lookup as doQtyChange, then PriceChange.
        /// </summary>
        public void doPriceChange(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            PriceChange(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }


        /// <summary>
        /// A new base price flows forward: total = qty × price, then discountprice = price ×
        /// discount (discount defaults to 1) with its discounted total, then taxprice and taxtotal.
        /// An empty price changes nothing. Example: qty 2, price 10, discount 0.9, tax 13 gives
        /// total 20, discountprice 9, discounttotal 18, taxprice 10.17, taxtotal 20.34 and totaltax
        /// 2.34.
        /// </summary>
        public void PriceChange(IHashObject _data)
        {
            if (string.IsNullOrEmpty(_data.GetValue<string>("price")))
                return;
            _calcTotal(_data);
            this._calcDiscountPrice(_data);
            this._calcTaxPrice(_data);
        }

        /// <summary>
        /// Typed view of one row, filled from the hash with FromHash and written back with
        /// FillHash, so hash changes made after FromHash are not seen until it is called again. Tax
        /// is a percentage (13 means 13%), and discount is a factor applied to price (0.9 means 90%
        /// of price).
        /// </summary>
        public class _TaxDiscountRowData : ObjectHashMapper
        {
            public decimal? qty;

            public decimal? price;

            public decimal? total;

            public decimal? tax;

            public decimal? taxprice;

            public decimal? taxtotal;

            /// <summary>
            /// Difference between the rounded taxtotal and total (or discounttotal), set by
            /// _calcTaxTotal.
            /// </summary>
            public decimal? totaltax;

            public decimal? discount;

            public decimal? discountprice;

            public decimal? discounttotal;

            /// <summary>
            /// Read only by _calcTotal, which derives beforetotal = qty × beforeprice.
            /// </summary>
            public decimal? beforeprice;

            public decimal? beforetotal;            
        }
        public class _SaleBuyPriceTrackRowData : ObjectHashMapper
        {            
            public decimal? price;            

            public decimal? total;            

            public decimal? tax;           

            public decimal? taxprice;            

            public decimal? taxtotal;            

            public decimal? discount;           

            public decimal? discountprice;            

            public decimal? discounttotal;                 
       
            public decimal? promoteprice;
        
            public decimal? vipprice;
        
            public decimal? vipdiscount;
       
            public decimal? recprice;
       
            public decimal? preprice5;

            public decimal? queryprice = null;
            public decimal? responseprice = null;
        }
        /// <summary>
        /// Marked obsolete; same row lookup as the other handlers, written with an if/else, then
        /// DiscountPriceChange.
        /// </summary>
        [Obsolete]
        public void doDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex;
            if (e == null)
            {
                rowIndex = grd.SelectedRowIndex;
            }
            else
            {
                rowIndex = e.RowIndex;
            }
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            DiscountPriceChange(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// Works backward from an edited discounted price. With a non-zero price, the discount is
        /// re-derived as discountprice ÷ price; otherwise, with a non-zero discount, the price is
        /// discountprice ÷ discount. When both are null or zero, neither changes. Example: price
        /// 10, discountprice 8 gives discount 0.8.
        /// </summary>
        public void DiscountPriceChange(IHashObject _data)
        {
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.discountprice.HasValue)
                return;
            if (data.price != null && data.price != 0)
            {
                data.discount = Math.roundTo(data.discountprice / data.price, DigitConfig.GetRountDigit(DigitType.Discount));
            }
            else if (data.discount != null && data.discount != 0)
            {
                data.price = Math.roundTo(data.discountprice / data.discount, DigitConfig.GetRountDigit(DigitType.Price));
            }
            // Taxprice is set only when a tax rate is present: a zero rate copies the discounted
            // price as it is, and any other rate multiplies by 1 + tax/100, e.g. 8 at 13% gives
            // 9.04.
            if (data.tax != null)
            {
                if (data.tax == 0)
                {
                    data.taxprice = data.discountprice;
                }
                else
                {
                    data.taxprice = Math.roundTo(data.discountprice * (data.tax / 100 + 1), DigitConfig.GetRountDigit(DigitType.Price));
                }
            }
            data.FillHash(_data);
            // Totals are rebuilt from the updated hash: total with the possibly new price, then
            // discounttotal, then taxtotal.
            _calcTotal(_data);
            this._calcDiscountTotal(_data);
            this._calcTaxTotal(_data);
        }
        public void doTaxPriceChange(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            TaxPriceChange(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// Works backward from an edited tax-included price. A missing tax counts as 0 and a
        /// missing or zero discount as 1, so discountprice = taxprice ÷ (1 + tax/100) and price =
        /// discountprice ÷ discount. Example: taxprice 11.3, tax 13, no discount gives
        /// discountprice 10, discount 1, price 10. The defaulted tax and discount go back into the
        /// row with the rest.
        /// </summary>
        public void TaxPriceChange(IHashObject _data)
        {
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.taxprice.HasValue)
                return;
            data.tax = data.tax != null ? data.tax : 0;
            data.discountprice = Math.roundTo(data.taxprice / (data.tax / 100 + 1), DigitConfig.GetRountDigit(DigitType.Price));
            data.discount = data.discount != null && data.discount != 0 ? data.discount : 1;
            data.price = Math.roundTo(data.discountprice / data.discount, DigitConfig.GetRountDigit(DigitType.Price));

            // The totals work on the hash, so the new prices are written to it first and the
            // totals are based on the new values.
            data.FillHash(_data);
            _calcTotal(_data);
            _calcDiscountTotal(_data);
            _calcTaxTotal(_data);
        }
        /// <summary>
        /// Needs a price; a missing or null discount is stored as 1 first. The row then gets
        /// discountprice = price × discount, rounded to price digits, followed by its discounted
        /// total.
        /// </summary>
        public void _calcDiscountPrice(IHashObject _data)
        {
            if (!_data.ContainsKey("price") || _data["price"] == null)
                return;
            if (!_data.ContainsKey("discount") || _data["discount"] == null)
                _data["discount"] = 1;
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            data.discountprice = Math.roundTo(data.price * data.discount, DigitConfig.GetRountDigit(DigitType.Price));
            data.FillHash(_data);
            this._calcDiscountTotal(_data);
        }
        /// <summary>
        /// Needs both price and discount and returns without defaulting the discount; PriceChange,
        /// doDiscountChange and _doChangeBillDiscount call _calcDiscountPrice first, which supplies
        /// it. A missing tax is stored as 0.
        /// </summary>
        public void _calcTaxPrice(IHashObject _data)
        {
            if (!_data.ContainsKey("price") || _data["price"] == null)
                return;
            if (!_data.ContainsKey("discount") || _data["discount"] == null)
                return;
            if (!_data.ContainsKey("tax") || _data["tax"] == null)
                _data["tax"] = 0;
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            // The discounted price is recomputed locally from price × discount rather than read
            // from the row, so taxprice follows the base price and discount, not a separately
            // stored discountprice.
            decimal discountprice = Math.roundTo(data.price * data.discount, DigitConfig.GetRountDigit(DigitType.Price));
            data.taxprice = discountprice * (1 + (data.tax / 100));

            data.FillHash(_data);
            // Taxprice is computed unrounded and rounded only in the hash, e.g. 9 × 1.13 = 10.17,
            // before the tax total is rebuilt from it.
            Math._round(_data, "taxprice", DigitConfig.GetRountDigit(DigitType.Price));
            this._calcTaxTotal(_data);
        }

        /// <summary>
        /// Full recalculation after a quantity change: assistant units first, then total,
        /// discounttotal and taxtotal; taxtotal comes last because its totaltax step reads the
        /// other two.
        /// </summary>
        public void calcAllTotal(IHashObject data)
        {
            AssistantUnitRunner.Run(data);
            _calcTotal(data);
            _calcDiscountTotal(data);            
            _calcTaxTotal(data);
        }
        /// <summary>
        /// Costtotal = costprice × qty rounded to total digits, set only when both keys exist with
        /// non-null values; otherwise costtotal keeps its value.
        /// </summary>
        public void _CalcCostTotal(IHashObject _data)
        {
            if (_data.ContainsKey("costprice") && _data.ContainsKey("qty") && _data["costprice"] != null && _data["qty"] != null)
            {
                _data["costtotal"] = Math.roundTo(_data.GetValue<decimal>("costprice", 0) * _data.GetValue<decimal>("qty", 0),
                                                 DigitConfig.GetRountDigit(DigitType.Total));
            }
        }
        /// <summary>
        /// Sets taxtotal and the tax difference totaltax. With a zero tax rate and a non-zero
        /// discounttotal, taxtotal copies discounttotal so the two match exactly; otherwise it is
        /// qty × taxprice.
        /// </summary>
        public void _calcTaxTotal(IHashObject _data)
        {
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            // Nothing is recalculated unless both keys exist, but FillHash and the rounding below
            // still run.
            if (_data.ContainsKey("taxprice") && _data.ContainsKey("qty"))
            {
                if (data.tax == 0 && data.discounttotal != null && data.discounttotal != 0)
                {
                    data.taxtotal = data.discounttotal;                    
                }
                else
                {
                    data.taxtotal = data.qty * data.taxprice;
                }
                //补差运算
                if (data.discount == 1 && data.total != 0 && data.total != null && data.taxtotal != null)
                {
                    //taxtotal和total比较，其中的差额便为补差数，taxtotal大于total时补差为正
                    //taxtotal小于等于total时，补差为负
                    data.totaltax = Math.roundTo(data.taxtotal, DigitConfig.GetRountDigit(DigitType.Total)) - data.total;
                }
                else if (data.discounttotal != null && data.taxtotal != null)
                {
                    // When the discount is not 1, the difference is taken against discounttotal,
                    // e.g. taxtotal 20.34 and discounttotal 18 give totaltax 2.34. When neither
                    // branch applies, totaltax keeps its earlier value.
                    data.totaltax = Math.roundTo(data.taxtotal, DigitConfig.GetRountDigit(DigitType.Total)) - data.discounttotal;
                }
            }
            data.FillHash(_data);
            Math._round(_data, "taxtotal", DigitConfig.GetRountDigit(DigitType.Total));
            // A row without a qty key ends with a null taxtotal, whatever value it had before.
            if (!_data.ContainsKey("qty"))
            {
                _data["taxtotal"] = null;
            }
        }
        /// <summary>
        /// Sets discounttotal = qty × discountprice, rounded to total digits; when either key is
        /// absent, the existing value is only re-rounded.
        /// </summary>
        public void _calcDiscountTotal(IHashObject _data)
        {
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (_data.ContainsKey("discountprice") && _data.ContainsKey("qty"))
            {
                data.discounttotal = data.qty * data.discountprice;
            }
            data.FillHash(_data);
            Math._round(_data, "discounttotal", DigitConfig.GetRountDigit(DigitType.Total));            
            // Unless UserConfig.UseRelectronWeigh is on, a null qty clears discounttotal; with it
            // on, the computed or existing value stays.
            if (!UserConfig.UseRelectronWeigh)
            {
                if (_data["qty"] == null)
                {
                    _data["discounttotal"] = null;
                }
            }
        }
        /// <summary>
        /// Sets total = qty × price and beforetotal = qty × beforeprice, each only when both of its
        /// keys exist, and rounds both to total digits; a null qty then clears both.
        /// </summary>
        public void _calcTotal(IHashObject _data)
        {
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (_data.ContainsKey("price") && _data.ContainsKey("qty"))
            {
                data.total = data.qty * data.price;
            }
            data.FillHash(_data);
            if (_data.ContainsKey("beforeprice") && _data.ContainsKey("qty"))
            {
                data.beforetotal = data.qty * data.beforeprice;
            }
            // The second FillHash carries beforetotal; the first already wrote total.
            data.FillHash(_data);
            Math._round(_data, "total", DigitConfig.GetRountDigit(DigitType.Total));
            Math._round(_data, "beforetotal", DigitConfig.GetRountDigit(DigitType.Total));
            if (_data["qty"] == null)
            {
                _data["total"] = null;
                _data["beforetotal"] = null;
            }
        }
        /// <summary>
        /// Always uses the grid's selected row; e is not read.
        /// </summary>
        public void doTotalChange(object sender, EventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = grd.SelectedRowIndex;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            TotalChange(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// Works backward from an edited total: price = total ÷ qty, rounded to price digits, then
        /// discountprice and taxprice follow with their totals. Example: total 25, qty 2 gives
        /// price 12.5. A missing, empty, zero or null qty, or a null total, leaves the row
        /// unchanged.
        /// </summary>
        public void TotalChange(IHashObject _data)
        {
            if (!_data.ContainsKey("qty"))
                return;
            // A qty of zero is rejected by its value, so the division below cannot be by zero.
            if (string.IsNullOrEmpty(_data.GetValue<string>("qty")) || _data.GetValue<string>("qty") == "0" || _data.GetValue<decimal?>("qty") == 0)
                return;
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.total.HasValue)
                return;
            data.price = data.total / data.qty;
            data.FillHash(_data);
            Math._round(_data, "price", DigitConfig.GetRountDigit(DigitType.Price));
            this._calcDiscountPrice(_data);
            this._calcTaxPrice(_data);
            // With discount exactly 1, discounttotal copies the typed total, and with tax exactly
            // 0, taxtotal then copies that. Example with two price digits: total 10, qty 3 gives
            // price 3.33, and qty × discountprice would be 9.99, but discounttotal becomes 10.
            if (_data.GetValue<decimal?>("discount") == 1 && _data.GetValue<decimal?>("discount") != null)
            {
                _data["discounttotal"] = _data["total"];
            }
            if (_data.GetValue<decimal?>("tax") == 0 && _data.GetValue<decimal?>("tax") != null)
            {
                _data["taxtotal"] = _data["discounttotal"];
            }
        }
        /// <summary>
        /// Writes the row back only when DiscountTotalCalc reports that it recalculated.
        /// </summary>
        public void doDiscountTotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            if (DiscountTotalCalc(_data))
                grd.ModifyRowData(rowIndex, _data, true);
        }

        /// <summary>
        /// 折后金额改变(discounttotal)：折后单价为折后金额÷数量，再求含税单价、折扣(或单价)、含税金额和金额
        /// (数量为空或0、折后金额为空时不变)；doDiscountTotalChange 的行版本。
        /// </summary>
        public void DiscountTotalChange(IHashObject _data)
        {
            DiscountTotalCalc(_data);
        }

        /// <summary>DiscountTotalChange 的计算；行没有可算的数量或折后金额时返回false(行不变)。</summary>
        private bool DiscountTotalCalc(IHashObject _data)
        {
            if (!_data.ContainsKey("qty"))
                return false;
            // Convert.ToDecimal turns a null qty into 0, so null and zero both return here; a
            // non-numeric value throws instead.
            if (Convert.ToDecimal(_data["qty"]) == 0)
                return false;
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.discounttotal.HasValue)
                return false;
            // Example: discounttotal 18 and qty 2 give discountprice 9; with tax 13, taxprice
            // becomes 10.17, and with price 10 the discount becomes 0.9.
            data.discountprice = Math.roundTo(data.discounttotal / data.qty, DigitConfig.GetRountDigit(DigitType.Price));
            if (_data.ContainsKey("tax") && data.tax != null)
            {
                data.taxprice = Math.roundTo(data.discountprice * (data.tax / 100 + 1), DigitConfig.GetRountDigit(DigitType.Price));
            }
            // A non-zero price is kept and the discount re-derived; only when the price is absent
            // or zero is it derived from a non-zero discount.
            if (_data.ContainsKey("price") && !AppUtils.IsNullOrZero(data.price))
            {
                data.discount = Math.roundTo(data.discountprice / data.price, DigitConfig.GetRountDigit(DigitType.Discount));
            }
            else
            {
                if (_data.ContainsKey("discount") && !AppUtils.IsNullOrZero(data.discount))
                {
                    data.price = Math.roundTo(data.discountprice / data.discount, DigitConfig.GetRountDigit(DigitType.Price));
                }
            }
            data.FillHash(_data);

             // A zero tax copies discounttotal to taxtotal so they stay equal; otherwise taxtotal
             // is rebuilt as qty × taxprice and totaltax is updated.
             if (_data.GetValue<decimal?>("tax") == 0 && _data.GetValue<decimal?>("tax") != null)
            {
                _data["taxtotal"] = _data["discounttotal"];
            }
            else
            {
                _calcTaxTotal(_data);
            }            

            // A discount of exactly 1 makes total equal discounttotal; otherwise total is qty ×
            // price, which can differ from discounttotal by rounding.
            if (_data.GetValue<decimal?>("discount") == 1 && _data.GetValue<decimal?>("discount") != null)
            {
                _data["total"] = _data["discounttotal"];
            }
            else
            {
                _calcTotal(_data);
            }
            return true;
        }
        /// <summary>
        /// Works backward from an edited tax total: taxprice = taxtotal ÷ qty, then discountprice
        /// and price as in TaxPriceChange, with tax defaulting to 0 and discount to 1. Example:
        /// taxtotal 22.6, qty 2, tax 13 gives taxprice 11.3 and discountprice 10. A missing, null
        /// or zero qty, or a null taxtotal, leaves the row unchanged.
        /// </summary>
        public void TaxTotalChange(IHashObject _data)
        {
            if (!_data.ContainsKey("qty") || _data.GetValue<decimal?>("qty") == 0 || _data.GetValue<decimal?>("qty") == null)
            {
                return;
            }
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.taxtotal.HasValue)
            {
                return;
            }
            data.tax=data.tax!=null?data.tax:0;
            data.taxprice = Math.roundTo(data.taxtotal / data.qty, DigitConfig.GetRountDigit(DigitType.Price));            
            data.discountprice = Math.roundTo(data.taxprice / (data.tax / 100 + 1), DigitConfig.GetRountDigit(DigitType.Price));
            data.discount = data.discount != null && data.discount != 0 ? data.discount : 1;
            data.price = Math.roundTo(data.discountprice / data.discount, DigitConfig.GetRountDigit(DigitType.Price));
            data.FillHash(_data);

            //折扣金额和总金额算法依次发生变化
            if (_data.GetValue<decimal?>("tax") == 0 && _data.GetValue<decimal?>("tax") != null)
            {
                _data["discounttotal"] = _data["taxtotal"];
            }
            else
            {
                _calcDiscountTotal(_data);
            }
            if (_data.GetValue<decimal?>("discount") == 1 && _data.GetValue<decimal?>("discount") != null)
            {
                _data["total"] = _data["discounttotal"];
            }
            else
            {
                _calcTotal(_data);
            }
            data.FromHash(_data);
            this._calcTaxPrice(_data);
            data.FillHash(_data);
        }
        /// <summary>
        /// Grid handler that performs the tax-total back-calculation inline (compare
        /// TaxTotalChange) and writes the row back only when every guard passes.
        /// </summary>
        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            if (!_data.ContainsKey("qty"))
                return;
            if (_data.GetValue<decimal?>("qty") == 0 || _data.GetValue<decimal?>("qty") == null)
                return;
            _TaxDiscountRowData data = new _TaxDiscountRowData();
            data.FromHash(_data);
            if (!data.taxtotal.HasValue)
                return;

            data.taxprice = Math.roundTo(data.taxtotal / data.qty, DigitConfig.GetRountDigit(DigitType.Price));
            data.discountprice = Math.roundTo(data.taxprice / (data.tax / 100 + 1), DigitConfig.GetRountDigit(DigitType.Price));
            data.discount = data.discount != null && data.discount != 0 ? data.discount : 1;
            data.price = Math.roundTo(data.discountprice / data.discount, DigitConfig.GetRountDigit(DigitType.Price));

            data.FillHash(_data);

            if (_data.GetValue<decimal?>("tax") == 0 && _data.GetValue<decimal?>("tax") != null)
            {
                _data["discounttotal"] = _data["taxtotal"];
            }
            else
            {
                _calcDiscountTotal(_data);
            }

            if (_data.GetValue<decimal?>("discount") == 1 && _data.GetValue<decimal?>("discount") != null)
            {
                _data["total"] = _data["discounttotal"];
            }
            else
            {
                _calcTotal(_data);
            }
        
            data.FromHash(_data);
            this._calcTaxPrice(_data);
            data.FillHash(_data);

            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// An empty discount leaves the row alone; otherwise discountprice and taxprice, with their
        /// totals, are recomputed from the unchanged price.
        /// </summary>
        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            if (string.IsNullOrEmpty(_data.GetValue<string>("discount")))
                return;
            this._calcDiscountPrice(_data);
            this._calcTaxPrice(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// A new tax rate moves only taxprice, taxtotal and totaltax; price, discountprice and
        /// their totals are not touched.
        /// </summary>
        public void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grd = ((Column)sender).OwningGrid;
            int rowIndex = (e != null) ? e.RowIndex : grd.SelectedRowIndex;
            if (rowIndex < 0)
                return;
            IHashObject _data = grd.FindRowData(rowIndex);
            if (null == _data)
                return;
            if (string.IsNullOrEmpty(_data.GetValue<string>("tax")))
                return;
            this._calcTaxPrice(_data);
            grd.ModifyRowData(rowIndex, _data, true);
        }       

        /// <summary>
        /// Bill-level tax box: the parsed rate is stored in the form's data under the editor's
        /// DataField, then applied to the rows. An empty box is ignored, and decimal.Parse throws
        /// on text it cannot parse.
        /// </summary>
        public void doChangeBillTax(object sender, EventArgs e)
        {
            NumberEdit edit = (NumberEdit)sender;
            if (string.IsNullOrEmpty(edit.Text))
                return;
            decimal tax = decimal.Parse(edit.Text);
            HashObject form = (HashObject)Pack.Form.DataSource;
            form[edit.DataField] = tax;
            _doChangeBillTax(tax);
        }

        /// <summary>
        /// Walks Grid, GridIn and GridOut, skipping null grids and rows without a typeid; each
        /// remaining row gets the rate and a fresh taxprice and taxtotal, and is written back one
        /// row at a time.
        /// </summary>
        public void _doChangeBillTax(decimal tax)
        {
            DataGrid[] grds = new DataGrid[]{this.Pack.Grid,this.Pack.GridIn,this.Pack.GridOut};
            for(int i=0,len=grds.Length;i<len;i++)
            {
                if(grds[i]!=null)
                {
                    DataGrid grd=grds[i];
                    for(int j=0;j<grd.RecordCount;j++)
                    {
                        IHashObject _data=grd.FindRowData(j);
                        if(_data!=null && !string.IsNullOrEmpty(_data.GetValue<string>("typeid")))
                        {
                            _data["tax"]=tax;
                            this._calcTaxPrice(_data);
                            grd.ModifyRowData(j,_data,true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty text or the literal "0" is ignored. The form stores the discount as the text
        /// string, while the rows receive it as a decimal.
        /// </summary>
        public void doChangeBillDiscount(object sender, EventArgs e)
        {
            NumberEdit edit = (NumberEdit)sender;
            string discount = edit.Text;
            if (string.IsNullOrEmpty(discount) || discount == "0")
                return;
            HashObject form = (HashObject)Pack.Form.DataSource;
            form[edit.DataField] = discount;
            _doChangeBillDiscount(Convert.ToDecimal(discount));
        }

        /// <summary>
        /// 原币金额(ntotal)改变：本位币金额(total)按表头币种的汇率折算(币种的 basistype 为0时乘汇率，否则除，
        /// 同 CurrencyRateUse)；没有原币金额时本位币金额也清空，没有币种或汇率时两者相同。
        /// </summary>
        public void CalcNTotalSPChange(IHashObject _data)
        {
            decimal? ntotal = _data.GetValue<decimal?>("ntotal", null);
            IHashObject currency = this.Pack == null || this.Pack.Currency == null ? null : this.Pack.Currency.SelectedItem as IHashObject;
            decimal rate;
            // Any missing piece makes total a plain copy of ntotal, including null: no ntotal, no
            // Pack or selected currency, no exchange rate, or a rate whose text is not a decimal.
            if (ntotal == null || currency == null || this.Pack.ExchangeRate == null || this.Pack.ExchangeRate.Value == null
                || !decimal.TryParse(this.Pack.ExchangeRate.Value.ToString(), out rate))
            {
                _data["total"] = ntotal;
                return;
            }
            decimal? total = new CarpaClient.AC.CurrencyRateUse(ntotal, rate, currency.GetValue<int>("basistype", 0)).GetStandardMoney();
            // Only the converted total is rounded to total digits; ntotal itself stays as entered.
            _data["total"] = Math.roundTo(total, DigitConfig.GetRountDigit(DigitType.Total));
        }

        /// <summary>
        /// Same row walk as _doChangeBillTax: each row with a typeid gets the discount, then
        /// discountprice and taxprice with their totals, and is written back.
        /// </summary>
        public void _doChangeBillDiscount(decimal discount)
        {
            DataGrid[] grds = new DataGrid[] { this.Pack.Grid, this.Pack.GridIn, this.Pack.GridOut };
            for (int i = 0, len = grds.Length; i < len; i++)
            {
                if (grds[i] != null)
                {
                    DataGrid grd = grds[i];
                    for (int j = 0; j < grd.RecordCount; j++)
                    {
                        IHashObject _data = grd.FindRowData(j);
                        if (_data != null && !string.IsNullOrEmpty(_data.GetValue<string>("typeid")))
                        {
                            _data["discount"] = discount;
                            this._calcDiscountPrice(_data);
                            this._calcTaxPrice(_data);
                            grd.ModifyRowData(j, _data, true);
                        }
                    }
                }
            }
        }
    }
}
