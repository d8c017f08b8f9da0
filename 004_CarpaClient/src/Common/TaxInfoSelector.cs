using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks a tax entry on Common/TaxInfoSelector.gaml, as BankCardSelector picks a card: the
    /// typed text goes to the page as "FilterStr" when Enter was pressed on changed text; the edit
    /// takes the row's taxid and shows its name, then AfterSelected gets the row.
    /// </summary>
    public class TaxInfoSelector : XWSelector
    {
        public delegate void AfterSelectorSelected(object sender, SelectorSelectedEventArgs e, IHashObject data);

        public AfterSelectorSelected AfterSelected { get; set; }

        protected virtual string RequirePageName()
        {
            return "~/Common/TaxInfoSelector.gaml";
        }

        protected virtual string KeyField
        {
            get { return "taxid"; }
        }

        protected virtual IHashObject RequireData(PageAction action)
        {
            return ((TaxInfoSelectorAction)action).ReturnRowData;
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            base.DoButtonClick();
            edit.SelectorPageParams["FilterStr"] = edit.IsEnterPressed && edit.IsTextChanged ? edit.Text : "";
            edit.SelectorPage = RequirePageName();
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IHashObject data = RequireData(action);
            if (data == null) return null;
            SetSelectorEdit(OwningEdit, data[KeyField], Convert.ToString(data["fullname"]));
            if (AfterSelected != null) AfterSelected(action, e, data);
            return data;
        }
    }

    /// <summary>
    /// Picks a branch on Common/BranchInfoSelector.gaml, as TaxInfoSelector picks a tax entry; the
    /// edit takes the row's branchid.
    /// </summary>
    public class BranchInfoSelector : TaxInfoSelector
    {
        protected override string RequirePageName()
        {
            return "~/Common/BranchInfoSelector.gaml";
        }

        protected override string KeyField
        {
            get { return "branchid"; }
        }

        protected override IHashObject RequireData(PageAction action)
        {
            return ((BranchInfoSelectorAction)action).ReturnRowData;
        }
    }
}
