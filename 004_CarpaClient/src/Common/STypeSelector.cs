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
        /// <summary>The bill whose branch this picker fills (set by the bills that use it in a grid).</summary>
        public CarpaClient.Vch.GoodsBillUI Pack { get; set; }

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
