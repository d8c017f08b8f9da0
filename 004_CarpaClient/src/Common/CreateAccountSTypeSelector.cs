/*
 * Picker that opens CreateAccountStypeSelector.gaml and reports base info type "0". It reads the
 * pick from the page's action, which must be a CreateAccountStypeSelectorAction for RequireData to
 * work.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    public class CreateAccountSTypeSelector : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            return (action as CreateAccountStypeSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/CreateAccountStypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "0";
        }
    }
}
