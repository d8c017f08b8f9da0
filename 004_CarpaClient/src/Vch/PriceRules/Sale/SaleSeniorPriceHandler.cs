using Carpa.Collections;

namespace CarpaClient.Vch.PriceRules.Sale
{
    /// <summary>
    /// 高级价格：一行商品按高级价格方案(价格表)取价(GridCalcRunnerNew.SeniorPricePlane，SeniorPrice 的方案)；
    /// 方案不适用或没有价格时交给下一规则。
    /// </summary>
    public class SaleSeniorPriceHandler : SalePriceHandler
    {
        public SaleSeniorPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "高级价格";
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (ComputeHandler != null && ComputeHandler.SeniorPricePlane(ptypeInfo, priceInfo))
                IsHandled = true;
        }
    }

    /// <summary>
    /// 会员价：有会员价时按会员价取价(同简易促销按表格类型写单价或折后单价)，否则有会员折扣时按会员折扣重算(同 SeniorPriceVip 未取到高级议价时)。
    /// </summary>
    public class SaleVipPriceHandler : SalePriceHandler
    {
        public SaleVipPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
            Name = "会员价格";
        }

        protected override void Compute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            if (this.PriceEntry.VipPrice != 0)
            {
                IsHandled = true;
                ptypeInfo["pricesource"] = "会员价格";
                if (GridType == 1 || GridType == 3)
                {
                    ptypeInfo["curmsaleprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(this.PriceEntry.VipPrice, Rate);
                    ComputeHandler.CurmSalePriceChange(ptypeInfo);
                }
                else
                {
                    this.InitlizePtypePrePrice(ptypeInfo);
                    ptypeInfo["curmdiscountprice"] = PriceHandler.CurrencyRateConverter.GetOriginalMoney(this.PriceEntry.VipPrice, Rate);
                    ComputeHandler.CurmDiscountPriceChange(ptypeInfo);
                }
            }
            else if (this.PriceEntry.VipDiscount != 0 && this.PriceEntry.VipDiscount != 1)
            {
                IsHandled = true;
                ptypeInfo["pricesource"] = "会员折扣";
                this.InitlizePtypePrePrice(ptypeInfo);
                ptypeInfo["discount"] = this.PriceEntry.VipDiscount;
                ComputeHandler.AllDiscountChange(ptypeInfo);
            }
        }
    }
}
