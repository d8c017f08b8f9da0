/*
 * Looks up a VIP discount from the bill form's VipCardNo field and stores it as vipdiscount before
 * running the base rule-pricing sequence, where CalcDiscount reads it.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;

namespace CarpaClient.Vch
{
    public class SeniorPriceGoodsNum : SeniorPrice
    {

        public SeniorPriceGoodsNum(GridCalcRunnerNew gridCalc)
            : base(gridCalc)
        {

        }

        public SeniorPriceGoodsNum(GoodsBillUI pack)
            : base(pack)
        {

        }

        private void SelfReadyData(IHashObject _rowData, ref IHashObject newRowData)
        {
            // Reads the card number from the form held in pack; a missing field or empty value
            // skips the service query.
            var _vipField = this.pack.Form.FindControl<HiddenField>("VipCardNo");
            string vipCardNo = _vipField != null ? (string)_vipField.Value : "";
            IHashObject discountResult = new HashObject();
            if (!string.IsNullOrEmpty(vipCardNo))
                discountResult = this._goodsService.QueryPtypeVipDiscountPriceByCardNo(_rowData, vipCardNo);
            else
                discountResult["vipdiscount"] = 0;

            // A blank card sets vipdiscount to 0 and a reply without the key sets 1; CalcDiscount
            // treats both as no VIP discount.
            if (!discountResult.ContainsKey("vipdiscount"))
                newRowData["vipdiscount"] = 1;
            else
                newRowData["vipdiscount"] = discountResult["vipdiscount"];
        }

        public override bool RunPlan<T>(IHashObject _rowData, IHashObject _selectedData, params T[] items)
        {
            // SelfReadyData writes vipdiscount into the _selectedData object itself.
            SelfReadyData(_rowData, ref _selectedData);
            base.RunPlan<T>(_selectedData, _selectedData);
            return true;
        }

    }
}
