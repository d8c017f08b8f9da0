/*
 * Fills a sales goods row from price-track data when configuration, the bill's track conditions
 * and the grid type allow it. The configured track field picks which tracked value the row takes:
 * sale price, discount, both, discount price, or tax price with tax. The compute handler then
 * recalculates the dependent amounts from the value that changed. SaleStypePriceTrackHandler runs
 * the same flow for tracking between branches. It reads the Stype variants of the tracked values
 * and also requires SysData.IfSType. Once the conditions pass, IsHandled is set before any prompt
 * or recomputation happens.
 */
using System;
using Carpa.Collections;
using System.Windows;

namespace CarpaClient.Vch.PriceRules.Sale
{
    public class SalePriceTrackHandler : SalePriceHandler
    {
        #region 构造函数
        public SalePriceTrackHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            this.Name = "价格跟踪";
        }
        #endregion

        #region 属性
        /// <summary>
        /// Subclasses override this to read a different switch; the branch handler reads
        /// SaleStypePriceTrack.
        /// </summary>
        protected virtual bool AllowUsePriceTrack
        {
            get
            {
                return CarpaClient.Utils.PriceTrackConfig.SalePriceTrack == 1;
            }
        }

        /// <summary>
        /// Compared with PriceEntry.TrackSource so that this handler only acts on entries whose
        /// track source is 0.
        /// </summary>
        protected virtual int TrackSource
        {
            get { return 0; }
        }

        #endregion

        #region 取价逻辑

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            int tabTypeCode = this.GridType;
            bool allow = this.AllowUsePriceTrack; //允许单据取价格跟踪 
            // Grid types 2 and 4 accept any track field. Other grids qualify only when the track
            // field is 1, the sale price. For example, grid type 1 with track field 3 is skipped.
            if (allow && this.SaleBillCanUseTrackPrice(this.PriceEntry, false) //符合取价格跟踪条件
                && this.PriceEntry.TrackSource == this.TrackSource  //跟踪价格来源
                && (tabTypeCode == 2 || tabTypeCode == 4
                || CarpaClient.Utils.PriceTrackConfig.SalePriceTrackField == 1))
            {
                this.IsHandled = true;
                // The dialog appears only on a unit switch, because && short-circuits. If the user
                // cancels, the tracked values are not applied and the existing prices are
                // recalculated for the new unit.
                if (this.PriceEntry.IsUnitSwitch && MessageBox.Show("更换商品计量单位后是否重取价格跟踪信息", "确认", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    ptypeInfo["pricesource"] = "单位切换";
                    this.ComputeHandler.PriceChange(ptypeInfo);
                }
                else
                {
                    this.ComputeSalePriceTrace(ptypeInfo);
                    // The source label is written after the tracked values have been applied and
                    // recomputed.
                    ptypeInfo["pricesource"] = "价格跟踪";
                }
            }
        }

        private void ComputeSalePriceTrace(IHashObject ptypeInfo)
        {
            int trackField = CarpaClient.Utils.PriceTrackConfig.SalePriceTrackField;
            // A track field outside 1 to 5 changes no price, but the row is still marked handled
            // and labelled as price-tracked.
            switch (trackField)
            {
                case 1:                         //售价
                    ptypeInfo["curmsaleprice"] = this.PriceEntry.TrackPrice;
                    // Recalculates the row starting from the newly written sale price.
                    this.ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 2:                         //折扣
                    // The pre-price is initialised first, so that PriceChange applies the tracked
                    // discount to it.
                    this.InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscount;
                    this.ComputeHandler.PriceChange(ptypeInfo);
                    break;
                case 3:                         //折扣、售价
                    // Both values are written before the single recalculation, so
                    // CurmSalePriceChange sees the tracked discount and the tracked price
                    // together.
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscount;
                    ptypeInfo["curmsaleprice"] = this.PriceEntry.TrackPrice;
                    this.ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 4:                         //折扣售价
                    this.InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = this.PriceEntry.TrackDiscountPrice;
                    this.ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
                    break;
                case 5:                         //更新折扣售价
                    //在重算数量时没有重算计量数量，所以先计算计量数量，然后按原数量计算计量转换率后再计算计量数量
                    Nullable<decimal> qty = ptypeInfo.GetValue<Nullable<decimal>>("qty");
                    Nullable<decimal> mQty = ptypeInfo.GetValue<Nullable<decimal>>("mqty");
                    Nullable<decimal> mUnitRate = ptypeInfo.GetValue<Nullable<decimal>>("munitrate");
                    // A null quantity, a null rate or a zero rate skips this block, which avoids
                    // dividing by zero. mqty is replaced only when it is null, zero, or more than
                    // 5% away from qty / munitrate. For example, with qty 100 and rate 4 the
                    // expected value is 25. An mqty of 24 (ratio 1.04) is kept, but 20 (ratio
                    // 1.25) becomes 25.
                    if (qty != null && mUnitRate != null && mUnitRate != 0)
                    {
                        Nullable<decimal> temp = qty / mUnitRate;
                        if (mQty == null || mQty == 0 || (temp / mQty > 1.05m) || (temp / mQty < .95m))
                        {
                            ptypeInfo["mqty"] = qty / mUnitRate;
                        }
                    }
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscount;
                    // The tax price and the tax rate are both set before CurmTaxPriceChange, so
                    // the recalculation uses the tracked tax.
                    ptypeInfo["curmtaxprice"] = this.PriceEntry.TrackTaxPrice;
                    ptypeInfo["tax"] = this.PriceEntry.TrackTax;
                    this.ComputeHandler.CurmTaxPriceChange(ptypeInfo);
                    break;
            }
        }

        #endregion
    }

    /// <summary>
    /// The branch-to-branch variant keeps the base decision flow but reads the Stype track values
    /// and labels the row with its own source text.
    /// </summary>
    public class SaleStypePriceTrackHandler : SalePriceTrackHandler
    {
        #region 构造函数
        public SaleStypePriceTrackHandler(GoodsBillUI ui, GridCalcRunnerNew computerHandler)
            : base(ui, computerHandler)
        {
            this.Name = "分支机构间价格跟踪";
        }
        #endregion

        protected override bool AllowUsePriceTrack
        {
            get
            {
                // This has its own enable switch, separate from ordinary sales price tracking.
                return CarpaClient.Utils.PriceTrackConfig.SaleStypePriceTrack == 1;
            }
        }

        /// <summary>
        /// This returns 1, but this class's Compute does not compare it with
        /// PriceEntry.TrackSource.
        /// </summary>
        protected override int TrackSource
        {
            get { return 1; }
        }

        #region 取价逻辑

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            int tabTypeCode = this.GridType;
            bool isFenZhiJu = SysData.IfSType;  //在分支机构才允许分支机构间跟踪
            // The base handler's TrackSource check is not repeated here. Instead the second
            // argument to SaleBillCanUseTrackPrice is true, and SysData.IfSType must hold.
            if (isFenZhiJu && this.AllowUsePriceTrack //允许单据取价格跟踪 
                && this.SaleBillCanUseTrackPrice(this.PriceEntry, true) //符合取价格跟踪条件
                && (tabTypeCode == 2 || tabTypeCode == 4
                || CarpaClient.Utils.PriceTrackConfig.SalePriceTrackField == 1))
            {
                this.IsHandled = true;
                if (this.PriceEntry.IsUnitSwitch && MessageBox.Show("更换商品计量单位后是否重取价格跟踪信息", "确认", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    ptypeInfo["pricesource"] = "单位切换";
                    this.ComputeHandler.PriceChange(ptypeInfo);
                }
                else
                {
                    this.ComputeSalePriceTrace(ptypeInfo);
                    ptypeInfo["pricesource"] = "机构间价格跟踪";
                }
            }
        }

        /// <summary>
        /// This private method is not an override. It replaces only this class's own call, and the
        /// base Compute still uses the base version.
        /// </summary>
        private void ComputeSalePriceTrace(IHashObject ptypeInfo)
        {
            int trackField = CarpaClient.Utils.PriceTrackConfig.SalePriceTrackField;
            switch (trackField)
            {
                case 1:                         //售价
                    // Every case mirrors the base switch but reads the Stype fields of PriceEntry.
                    ptypeInfo["curmsaleprice"] = this.PriceEntry.TrackPriceStype;
                    this.ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 2:                         //折扣
                    this.InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscountStype;
                    this.ComputeHandler.PriceChange(ptypeInfo);
                    break;
                case 3:                         //折扣、售价
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscountStype;
                    ptypeInfo["curmsaleprice"] = this.PriceEntry.TrackPriceStype;
                    this.ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 4:                         //折扣售价
                    this.InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = this.PriceEntry.TrackDiscountPriceStype;
                    this.ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
                    break;
                case 5:                         //更新折扣售价
                    //在重算数量时没有重算计量数量，所以先计算计量数量，然后按原数量计算计量转换率后再计算计量数量
                    Nullable<decimal> qty = ptypeInfo.GetValue<Nullable<decimal>>("qty");
                    Nullable<decimal> mQty = ptypeInfo.GetValue<Nullable<decimal>>("mqty");
                    Nullable<decimal> mUnitRate = ptypeInfo.GetValue<Nullable<decimal>>("munitrate");
                    // This uses the same 5% tolerance as the base handler. mqty is recomputed from
                    // qty / munitrate only when it is missing, zero, or out of that band.
                    if (qty != null && mUnitRate != null && mUnitRate != 0)
                    {
                        Nullable<decimal> temp = qty / mUnitRate;
                        if (mQty == null || mQty == 0 || (temp / mQty > 1.05m) || (temp / mQty < .95m))
                        {
                            ptypeInfo["mqty"] = qty / mUnitRate;
                        }
                    }
                    ptypeInfo["discount"] = this.PriceEntry.TrackDiscountStype;
                    ptypeInfo["curmtaxprice"] = this.PriceEntry.TrackTaxPriceStype;
                    ptypeInfo["tax"] = this.PriceEntry.TrackTaxStype;
                    this.ComputeHandler.CurmTaxPriceChange(ptypeInfo);
                    break;
            }
        }

        #endregion
    }
}
