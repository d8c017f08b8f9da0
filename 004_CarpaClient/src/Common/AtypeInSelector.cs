/*
 * Opens the shared account-type picker page for the owning edit. A click fills the picker
 * parameters with bill type, type "AtypeIn", empty parent id and a filter, then sets the page.
 * RequireData returns the row from the picker's AtypeSelectorAction.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class AtypeInSelector : BaseTypeSelector
    {

        public override IHashObject RequireData()
        {
            return (action as AtypeSelectorAction).ReturnRowData;
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            string text;
            // The typed text filters the list only when Enter was pressed on changed text; a plain
            // button click sends an empty filter.
            if (!edit.IsEnterPressed || !edit.IsTextChanged)
                text = "";
            else
                text = edit.Text;
            edit.SelectorPageParams["billtype"] = BillType;
            edit.SelectorPageParams["type"] = "AtypeIn";
            edit.SelectorPageParams["parid"] = "";
            edit.SelectorPageParams["filter"] = text;
            edit.SelectorPage = RequirePageName();
        }


        public virtual string RequirePageName()
        {
            return "~/Common/AtypeSelector.gaml";
        }

    }
}
