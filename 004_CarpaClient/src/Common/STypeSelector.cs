using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    /// <summary>
    /// Branch picker using base info type "0".
    /// </summary>
    public class STypeSelector : BaseTypeSelector
    {
        public override IHashObject RequireData()
        {
            return (action as StypeSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/StypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "0";
        }
    }
}
