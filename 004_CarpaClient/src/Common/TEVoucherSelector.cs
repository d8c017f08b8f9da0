using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a voucher on Common/TEVoucherSelector.gaml (App's tevoucher), as TEBankSelector picks a
    /// bank: the edit takes the voucher's billnumberid and shows its billcode; the teller journal
    /// reads the rest of the voucher from the page's ReturnValue.
    /// </summary>
    public class TEVoucherSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/TEVoucherSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((TEVoucherSelectorAction)action).ReturnValue;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["billnumberid"], Convert.ToString(data["billcode"]));
            return data;
        }
    }
}
