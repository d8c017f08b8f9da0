using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks one currency on Common/AcCurrencySelector.gaml: the edit takes its cid and shows its
    /// name.
    /// </summary>
    public class AcCurrencySelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/AcCurrencySelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AcCurrencySelectorAction)action).ReturnValue;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["cid"], Convert.ToString(data["fullname"]));
            return data;
        }
    }

    /// <summary>
    /// Picks several currencies on Common/AcCurrencyDSelector.gaml: the edit takes their cids
    /// ("," between) and shows their names (";" between). The edit's Tag goes to the page as "Tag"
    /// ("MuCheck" allows five at most).
    /// </summary>
    public class AcCurrencyDSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/AcCurrencyDSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((AcCurrencyDSelectorAction)action).ReturnValue;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            Params["Tag"] = Convert.ToString(OwningEdit.Tag);
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["cid"], Convert.ToString(data["fullname"]));
            return data;
        }
    }
}
