/*
 * Decides whether a purchase bill row takes its price from a tracked entry and, if so, writes the
 * tracked fields into the row and passes them to the grid calculator. Compute checks the config
 * switch, the bill, the entry's track source and the grid type. It then either applies the tracked
 * values or, if the user declines a refetch after a unit switch, only recomputes the price.
 * ComputeBuyPriceTrace picks which tracked fields are written from the configured field mode.
 */
using System.Windows;
using Carpa.Collections;
using CarpaClient.Vch;
using CarpaClient.Utils;


namespace CarpaClient.Vch.PriceRules.Buy
{
    /// <summary>
    /// 采购价格跟踪
    /// </summary>
    public class BuyPriceTrackHandler : BuyPriceHandler
    {
        #region 可重写属性

        protected virtual bool AllowUsePriceTrack
        {
            get { return PriceTrackConfig.BuyPriceTrack == 1; }
        }

        /// <summary>
        /// Compared with PriceEntry.TrackSource, so a handler only applies entries recorded under
        /// its own source: 0 here, 1 in the branch-to-branch subclass.
        /// </summary>
        protected virtual int TrackSource
        {
            get { return 0; }
        }

        #endregion


        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="computeHandler"></param>
        public BuyPriceTrackHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "采购价格跟踪";
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            var gridType = GridType;
            // Outside grid types 2 and 4, tracking applies only when the field mode is 1 (price
            // alone); e.g. grid type 3 with mode 2 leaves the row unhandled.
            if (AllowUsePriceTrack &&
                this.BuyBillCanUseTrackPrice(PriceEntry) && PriceEntry.TrackSource == TrackSource &&
                (gridType == 2 || gridType == 4 || PriceTrackConfig.BuyPriceTrackField == 1))
            {
                // Set before the prompt, so the row counts as handled even when the user cancels
                // the refetch.
                IsHandled = true;

                if (PriceEntry.IsUnitSwitch && MessageBox.Show("更换商品计量单位后是否重取价格跟踪信息",
                  "确认", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    ptypeInfo["pricesource"] = "单位切换";
                    ComputeHandler.PriceChange(ptypeInfo);
                }
                else
                {
                    ComputeBuyPriceTrace(ptypeInfo, PriceEntry);
                    // Written after the calculator call; the branch-to-branch subclass checks for
                    // this exact text before relabelling.
                    ptypeInfo["pricesource"] = "价格跟踪";
                }
            }
        }

        private void ComputeBuyPriceTrace(IHashObject ptypeInfo, PriceEntry entry)
        {
            // Any mode outside 1 to 5 writes no field, though Compute still labels the row as
            // tracked.
            switch (PriceTrackConfig.BuyPriceTrackField)
            {
                case 1:
                    ptypeInfo["curmsaleprice"] = entry.TrackPrice;
                    ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 2:
                    InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["discount"] = entry.TrackDiscount;
                    ComputeHandler.PriceChange(ptypeInfo);
                    break;
                case 3:
                    ptypeInfo["curmsaleprice"] = entry.TrackPrice;
                    ptypeInfo["discount"] = entry.TrackDiscount;
                    ComputeHandler.CurmSalePriceChange(ptypeInfo);
                    break;
                case 4:
                    InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = entry.TrackDiscountPrice;
                    ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
                    break;
                case 5:
                    ptypeInfo["curmtaxprice"] = entry.TrackTaxPrice;
                    ptypeInfo["tax"] = entry.TrackTax;
                    ptypeInfo["discount"] = entry.TrackDiscount;
                    ComputeHandler.CurmTaxPriceChange(ptypeInfo);
                    break;
            }
        }
    }
}
