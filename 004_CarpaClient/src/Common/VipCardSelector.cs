using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a member card on Common/VipCardSelector.gaml (App's VipCard) with the parameters the
    /// bill pages open it with (the typed card code; no name, phone or id card; no expiry limit):
    /// the edit takes the card's vipcardid and shows its vipcardcode.
    /// </summary>
    public class VipCardSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Common/VipCardSelector.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((VipCardSelectorAction)action).Form.grid.SelectedRowData;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            XWSelectorEdit edit = OwningEdit;
            Params["vipcardcode"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : string.Empty;
            Params["bname"] = string.Empty;
            Params["btel"] = string.Empty;
            Params["bidcard"] = string.Empty;
            Params["enddate"] = "1753-01-01";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data["vipcardid"], Convert.ToString(data["vipcardcode"]));
            return data;
        }
    }
}
