/*
 * Applies the simple promotion price to a product row when one is set and the bill type allows
 * promotions. When it applies, it marks itself handled and tags the row as a promotion. It then
 * writes the rate-converted promotion price into either the sale-price or the discount-price
 * field, depending on GridType, and lets the calculation runner recompute from that field.
 */
using Carpa.Collections;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch.PriceRules.Sale
{
    public class SalePromoPriceHandler : SalePriceHandler
    {
        protected bool AllowPromo
        {
            get
            {
                var type = UI.BillType;
                // 验退, 需要强行加入
                if (type == BillType.验退 && UI.GridOut == UI.CurrentGrid)
                {
                    return true;
                }
                else
                {
                    return type == BillType.验收
                           || type == BillType.销售
                           || type == BillType.销售出库
                           || type == BillType.零售
                           || type == BillType.门店要货
                           || type == BillType.自动配货
                           || type == BillType.连锁日清;
                }
            }
        }

        public SalePromoPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "简易促销";
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (this.PriceEntry.PromotePrice == 0 || !AllowPromo)
            {
                return;
            }

            IsHandled = true;
            ptypeInfo["promotype"] = 1;
            // GridType 1 and 3 take the price as curmsaleprice. Every other grid type first has
            // its pre-price initialised and then takes the price as curmdiscountprice.
            if (GridType == 1 || GridType == 3)
            {
                ptypeInfo["pricesource"] = "简易促销";
                ptypeInfo["curmsaleprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(this.PriceEntry.PromotePrice, Rate);

                ComputeHandler.CurmSalePriceChange(ptypeInfo);
            }
            else
            {
                this.InitlizePtypePrePrice(ptypeInfo);

                ptypeInfo["pricesource"] = "简易促销";
                ptypeInfo["curmdiscountprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(this.PriceEntry.PromotePrice, Rate);

                ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
            }

        }

    }
}
