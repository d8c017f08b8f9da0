/*
 * Sets up the Btype picker for carriers: asking for the page name also writes BTypeLx "2" and
 * IsCarrier "1" into the owning edit's picker parameters. Search requests get extra parameters
 * from SelectorAppUtils, and RequireData returns the row from the picker's BtypeSelectorAction.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class BCTypeSelector : BaseTypeSelector
    {

        public override IHashObject RequireData()
        {
            return (action as BtypeSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["BTypeLx"] = "2";
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["IsCarrier"] = "1";
            return "~/Common/BtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "3";
        }

        protected override void SetOtherRequestParams(IHashObject Params)
        {
            // With no owning edit there is no form to read, so no extra parameters are added.
            if (OwningEdit == null) return;
            SelectorAppUtils selectorUtils = new SelectorAppUtils(OwningEdit.Form);
            selectorUtils.StypeAddParams(Params);
        }

        protected override bool BeforSearch()
        {
            return true;
        }
    }
}
