/*
 * Implements the "no price" rule. It reports a zero pre-price that is neither virtual nor
 * tax-inclusive. When it computes, it empties the row's price source, has the compute handler
 * clear every price and total field, and marks the row as handled.
 */
using Carpa.Collections;

namespace CarpaClient.Vch.PriceRules.Common
{
    /// <summary>
    /// 没有价格
    /// </summary>
    public class NonePriceHandler : PriceHandler
    {
        public NonePriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            this.Name = "无价格";
        }

        protected override decimal GetPrePrice(Carpa.Collections.IHashObject priceInfo)
        {
            return 0;
        }

        protected override bool CheckPrePriceIsVirtual(Carpa.Collections.IHashObject priceInfo)
        {
            return false;
        }

        protected override bool PrePriceContainsTax
        {
            get
            {
                return false;
            }
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            // The source is set to an empty string rather than removed, so the key still exists
            // with no price origin.
            ptypeInfo["pricesource"] = string.Empty;
            this.ComputeHandler.ClearAllHashPrice(ptypeInfo);
            this.ComputeHandler.ClearAllHashTotal(ptypeInfo);
            this.IsHandled = true;
        }
    }
}
