/*
 * Casts the form's action to EshopVersionAction from SelneFen.Other.EShop and wires no controls.
 */
using SelneFen.Other.EShop;
namespace SelneFen.ShopExchange
{

    public class EshopVersionForm : Galbenia.Windows.Controls.Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            var 动作=(EshopVersionAction)this.Action;
		}
    }
}
