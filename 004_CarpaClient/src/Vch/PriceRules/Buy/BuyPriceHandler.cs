/*
 * Supplies purchase-bill rules to the shared price computation in the base handler. It decides
 * whether the preset price includes tax, sets a default purchase tax rate before computing, and
 * reads the preset price and its virtual flag for the price type chosen in the UI. GetPrePrice
 * tries three field-name patterns in the price record, and the first key present wins. Both
 * lookups return 0 or false when the price-type control is absent, hidden or empty.
 */
using Carpa.Collections;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch.PriceRules.Buy
{
    /// <summary>
    /// 进货单商品报价的计算处理器
    /// </summary>
    public abstract class BuyPriceHandler : PriceHandler
    {
        #region [属性]
        /// <summary>
        /// 预设价格是否为含税价
        /// </summary>
        protected override bool PrePriceContainsTax
        {
            get
            {
                // Only grid types 1 and 4 are treated as purchase grids here; for any other type
                // the preset price counts as tax-exclusive whatever the user setting says.
                int gridType = GridType;
                return (gridType == 1 || gridType == 4)
                    && UserConfig.PtypeTaxPreBuyPrice;
            }
        }
        #endregion

        #region [虚方法的实现]
        protected override void PreCompute(IHashObject ptypeInfo, IHashObject priceInfo)
        {
            // The base step runs first, so the 'tax' value written below replaces any value set
            // there instead of being overwritten by it.
            base.PreCompute(ptypeInfo, priceInfo);
            int gridType = GridType;
            //[进货单双单位] 默认进货税率(当前为进货单且原单位切换时无效)
            if (!PriceEntry.IsUnitSwitch
                && PriceEntry.BuyDefaultRate != 0
                && (gridType == 1 || gridType == 4)
                && UI.Tax != null)
            {
                ptypeInfo["tax"] = PriceEntry.BuyDefaultRate;
            }
        }
        protected override decimal GetPrePrice(IHashObject priceInfo)
        {
            if (UI.PriceType == null || !UI.PriceType.IsVisible || UI.PriceType.Value == null)
            {
                return 0;
            }
            // For price type 3 the keys tried are 'prebuyprice3', then 'preprice3', then
            // 'typeid_prebuyprice3'; the last one is read without checking that it exists.
            string field = string.Format("prebuyprice{0}", UI.PriceType.Value);
            if (!priceInfo.ContainsKey(field))
            {
                field = string.Format("preprice{0}", UI.PriceType.Value);
                if (!priceInfo.ContainsKey(field))
                    field = string.Format("typeid_prebuyprice{0}", UI.PriceType.Value);
            }
            return priceInfo.GetValue<decimal>(field);
        }
        protected override bool CheckPrePriceIsVirtual(IHashObject priceInfo)
        {
            if (UI.PriceType == null || !UI.PriceType.IsVisible || UI.PriceType.Value == null)
            {
                return false;
            }
            return priceInfo.GetValue<bool>(string.Format("isvirtualprebuyprice{0}", UI.PriceType.Value), false);
        }
        #endregion
        #region [构造]
        /// <summary>
        /// 初始计算器组件
        /// </summary>
        protected BuyPriceHandler(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
            : base(ui, computeHandler)
        {
        }
        #endregion
    }
}
