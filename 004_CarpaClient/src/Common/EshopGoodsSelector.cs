using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.ShopExchange;
using CarpaClient.WdShop;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a goods of the e-shop on ShopExchange/EshopGoodsSelector.gaml (App's
    /// eshopgoodstypecolumn): the page confirms its grid's selected row, whose typeid and fullname go
    /// to the column's fields of the grid's selected row, or to the edit outside a grid.
    /// </summary>
    public class EshopGoodsSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/ShopExchange/EshopGoodsSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((EshopGoodsSelectorAction)action).Form.grid.SelectedRowData;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            IHashObject row = OwningGrid == null ? null : OwningGrid.SelectedRowData;
            if (row == null)
            {
                SetSelectorEdit(OwningEdit, data["typeid"], System.Convert.ToString(data["fullname"]));
                return data;
            }
            row[OwningEdit.DataField] = data["typeid"];
            row[OwningEdit.DisplayField] = data["fullname"];
            OwningGrid.ModifyRowData(OwningGrid.SelectedRowIndex, row, true);
            return data;
        }
    }

    /// <summary>
    /// Picks a goods of the micro shop on WdShop/WdShopServiceGoodsSelector.gaml (App's
    /// wdshopgoodscolumn), as EshopGoodsSelector does.
    /// </summary>
    public class WdShopGoodsSelector : EshopGoodsSelector
    {
        public override string RequirePageName()
        {
            return "~/WdShop/WdShopServiceGoodsSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((WdShopServiceGoodsSelectorAction)action).Form.grid.SelectedRowData;
        }
    }
}
