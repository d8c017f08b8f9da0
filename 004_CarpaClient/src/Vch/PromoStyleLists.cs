using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 促销方式的带出方式: the goods-type and discount-style lists of a promotion, each rebuilt from
    /// the other's choice (moved here from SelectSalesPromotionAction.doPromotConfigChange, so that
    /// the promotion rule bill, whose form wires the same two drop-downs, shares it).
    /// </summary>
    public static class PromoStyleLists
    {
        public static void Refresh(DropDownEdit sender, DropDownEdit promoStylePtype, DropDownEdit promoStyleDiscount)
        {
            // Offered for the goods type when the discount style is 4 (bargain price).
            string byPriceListCaption = "1=买够商品,2=近效期商品促销";

            // Offered for the discount style when the goods type is 0 (buy a total amount).
            string unByPriceListCaption = "0=减免金额,2=送赠品,3=打折";

            // -1 means nothing is selected, because none of the list keys uses it.
            Int32 iPromoStylePtype = -1;
            if (promoStylePtype.Value != null && promoStylePtype.Value != "")
            {
                // Direct cast assumes the drop-down holds a boxed Int32 once a value is chosen.
                iPromoStylePtype = (Int32)promoStylePtype.Value;
            }

            Int32 iPromoStyleDiscount = -1;
            if (promoStyleDiscount.Value != null && promoStyleDiscount.Value != "")
            {
                iPromoStyleDiscount = (Int32)promoStyleDiscount.Value;
            }

            // One handler serves both drop-downs; the sender's Name decides which list gets
            // rebuilt from the other's selection.
            DropDownEdit lu = sender;
            if (lu.Name == "PromoStylePtype")
            {
                if (iPromoStylePtype == 0)
                {
                    promoStyleDiscount.DataSource = null;
                    promoStyleDiscount.ListItems = unByPriceListCaption;
                    // The previous selection is put back after the list is replaced, so a value
                    // the new list does not contain may no longer be displayed.
                    promoStyleDiscount.Value = iPromoStyleDiscount;
                }
                else if (iPromoStylePtype == 2)
                {
                    promoStyleDiscount.DataSource = null;
                    promoStyleDiscount.ListItems = "3=打折,4=特价";
                    promoStyleDiscount.Value = iPromoStyleDiscount;
                }
                else
                {
                    promoStyleDiscount.DataSource = null;
                    // The leading "=" entry lets the user clear the filter when the goods type
                    // places no restriction.
                    promoStyleDiscount.ListItems = "=,0=减免金额,2=送赠品,3=打折,4=特价";
                    promoStyleDiscount.Value = iPromoStyleDiscount;
                }
            }
            else if (lu.Name == "PromoStyleDiscount")
            {
                if (iPromoStyleDiscount == 4)
                {
                    promoStylePtype.DataSource = null;
                    promoStylePtype.ListItems = byPriceListCaption;
                    promoStylePtype.Value = iPromoStylePtype;
                }
                else if (iPromoStyleDiscount == 0 || iPromoStyleDiscount == 2)
                {
                    promoStylePtype.DataSource = null;
                    promoStylePtype.ListItems = "0=买满金额,1=买够商品";
                    promoStylePtype.Value = iPromoStylePtype;
                }
                else
                {
                    promoStylePtype.DataSource = null;
                    promoStylePtype.ListItems = "=,0=买满金额,1=买够商品,2=近效期商品促销";
                    promoStylePtype.Value = iPromoStylePtype;
                }
            }
        }
    }
}
