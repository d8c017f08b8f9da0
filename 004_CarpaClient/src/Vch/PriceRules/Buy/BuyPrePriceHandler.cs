/*
 * A purchase price step that fills a line from the goods' PrePrice and records where the price
 * came from. Compute marks the step handled only for a nonzero PrePrice; PostCompute then relabels
 * the source only for handled lines where a unit switch used a virtual preset price.
 */
using Carpa.Collections;

namespace CarpaClient.Vch.PriceRules.Buy
{
    /// <summary>
    /// 采购预设价格规则
    /// </summary>
    public class BuyPrePriceHandler : BuyPriceHandler
    {
        public BuyPrePriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "采购预设价格";
        }

        #region override
        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            // A zero PrePrice counts as no preset: the line is left unchanged and IsHandled is not
            // set.
            if (PriceEntry.PrePrice == 0)
            {
                return;
            }
            IsHandled = true;

            InitlizePtypePrePrice(ptypeInfo);
            //价格来源
            ptypeInfo["pricesource"] = "预设价格";
        }

        protected override void PostCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (!IsHandled || !PriceEntry.IsUnitSwitch || !PriceEntry.IsVirtualPrePrice)
            {
                return;
            }
            //价格来源
            ptypeInfo["pricesource"] = "单位切换";
        }

        #endregion override
    }
}
