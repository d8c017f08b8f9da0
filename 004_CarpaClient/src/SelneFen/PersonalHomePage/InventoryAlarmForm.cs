/*
 * Wires an inventory alarm panel. A stock drop-down, an alarm-type radio list and a grid are
 * fetched into fields, and each of the two selectors' Change events calls its own method on the
 * InventoryAlarmAction.
 */
using CarpaClient.PersonalHomePage;
namespace SelneFen.PersonalHomePage
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class InventoryAlarmForm : Form
    {
        
        internal DropDownEdit stockSelect;
        
        internal RadioButtonList stockAlermType;
        
        internal XWGrid stockGrid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.stockSelect= this.GetControl<DropDownEdit>("stockSelect");

            this.stockAlermType= this.GetControl<RadioButtonList>("stockAlermType");

            this.stockGrid= this.GetControl<XWGrid>("stockGrid");
            InventoryAlarmAction action = ((InventoryAlarmAction)(this.Action));

            // Each selector has its own Change handler, so changing the stock and changing the
            // alarm type run different code.
            this.stockSelect.Change += new System.EventHandler(action.DoStockChange);
            this.stockAlermType.Change += new System.EventHandler(action.DoStockAlermChange);
        }
    }
}
