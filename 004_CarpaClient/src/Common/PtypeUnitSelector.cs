using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a goods unit on Base/PtypeUnitSelect.gaml (App's ptypeunit), with the parameters the
    /// base pages open it with (the typed filter; no edit or delete there): the edit takes the unit's
    /// unitsid and shows its fullname, which goes to the form's data too.
    /// </summary>
    public class PtypeUnitSelector : BaseTypeSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/PtypeUnitSelect.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((PtypeUnitSelectAction)action).ReturnData;
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            Params["isvisible"] = false;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            action = e.Form.Action;
            IHashObject data = RequireData();
            if (data == null) return null;
            OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, Convert.ToString(data["fullname"]));
            SetSelectorEdit(OwningEdit, Convert.ToString(data["unitsid"]), Convert.ToString(data["fullname"]));
            return data;
        }
    }
}
