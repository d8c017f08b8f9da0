using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// Picks the codes of the selected row's coupon (App's couponcodecolumn, the bills' couponcodesel
    /// column; its bill sets Pack, grid and the two runners). The codes ticked on
    /// Coupon/CouponCodeSelector.gaml go to CouponOutAfterRunner; a code typed and confirmed with
    /// Enter goes to CouponInAfterRunner as one row.
    /// </summary>
    public class CouponCodeColumnSelector : BaseTypeSelector
    {
        public CouponCodeColumnSelector()
        {
            DefaultCacheSelectorPage = false;
        }

        public GoodsBillUI Pack { get; set; }

        public DataGrid grid { get; set; }

        public DAfterRunner CouponOutAfterRunner { get; set; }

        public DAfterRunner CouponInAfterRunner { get; set; }

        public override string RequirePageName()
        {
            return "~/Coupon/CouponCodeSelector.gaml";
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            edit.SelectorPageParams["couponid"] = row == null ? string.Empty : row.GetValue<string>("couponid", string.Empty);
            edit.SelectorPageParams["filter"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : string.Empty;
            edit.SelectorPage = RequirePageName();
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            if (string.IsNullOrEmpty(OwningEdit.Text) || !OwningEdit.IsTextChanged || CouponInAfterRunner == null) return;
            IHashObject code = new HashObject();
            code["couponcode"] = OwningEdit.Text;
            CouponInAfterRunner(null, grid, new ArrayList { code }, false);
            e.Cancel = true;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            IList data = ((CouponCodeSelectorAction)e.Form.Action).multSelectedData;
            if (CouponOutAfterRunner != null) CouponOutAfterRunner(e, grid, data, true);
            return null;
        }
    }
}
