/*
 * Picker that opens EtypeSelector.gaml with base info type "1" and reads the pick from the page's
 * EtypeSelectorAction. It also carries a bill reference in Pack and a field-backed IfSetSubsite
 * flag, both set by its users.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common
{
    public class ETypeSelector : BaseTypeSelector
    {
        /// <summary>The bill this picker serves (set by the bills that use it, as STypeSelector's).</summary>
        public CarpaClient.Vch.GoodsBillUI Pack { get; set; }

        private bool ifSetSubsite;

        public bool IfSetSubsite
        {
            get { return ifSetSubsite; }
            set { ifSetSubsite = value; }
        }
        
        public override IHashObject RequireData()
        {
            return (action as EtypeSelectorAction).ReturnRowData; 
        }

        public override string RequirePageName()
        {
            return "~/Common/EtypeSelector.gaml";
        }

        protected override string RequireBaseInfoType()
        {
            return "1";
        }
    }
}
