using Carpa.Collections;
using CarpaClient.Vch;

namespace CarpaClient.Vch.PriceRules.Sale
{
    /// <summary>
    /// 销售单商品报价的计算处理器（预设售价 preprice{价格类型}，如 BuyPriceHandler 之于进货单）
    /// </summary>
    public abstract class SalePriceHandler : PriceHandler
    {
        /// <summary>
        /// 预设价格是否为含税价：系统设置“预设售价为含税价”
        /// </summary>
        protected override bool PrePriceContainsTax
        {
            get { return UserConfig.PtypeTaxPreSalePrice; }
        }

        protected override decimal GetPrePrice(IHashObject priceInfo)
        {
            // With no visible, selected price type there is no preset price, and 0 makes the
            // caller skip it.
            if (UI.PriceType == null || !UI.PriceType.IsVisible || UI.PriceType.Value == null)
            {
                return 0;
            }
            return priceInfo.GetValue<decimal>(string.Format("preprice{0}", UI.PriceType.Value));
        }

        protected override bool CheckPrePriceIsVirtual(IHashObject priceInfo)
        {
            if (UI.PriceType == null || !UI.PriceType.IsVisible || UI.PriceType.Value == null)
            {
                return false;
            }
            return priceInfo.GetValue<bool>(string.Format("isvirtualpreprice{0}", UI.PriceType.Value), false);
        }

        /// <summary>
        /// 初始计算器组件
        /// </summary>
        protected SalePriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
        }
    }
}
