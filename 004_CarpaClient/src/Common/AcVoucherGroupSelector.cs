using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks one voucher group on Common/AcVoucherGroupSelector.gaml: the edit takes its vgid and
    /// shows its name.
    /// </summary>
    public class AcVoucherGroupSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/AcVoucherGroupSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AcVoucherGroupSelectorAction)action).ReturnValue;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["vgid"], Convert.ToString(data["fullname"]));
            return data;
        }
    }

    /// <summary>
    /// Picks several voucher groups on Common/AcVoucherGroupDSelector.gaml: the edit takes their
    /// vgids ("," between) and shows their names (";" between).
    /// </summary>
    public class AcVoucherGroupDSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/AcVoucherGroupDSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AcVoucherGroupDSelectorAction)action).ReturnValue;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["vgid"], Convert.ToString(data["fullname"]));
            return data;
        }
    }
}
