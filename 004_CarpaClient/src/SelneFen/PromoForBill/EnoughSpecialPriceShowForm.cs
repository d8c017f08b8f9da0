/*
 * Binds a display form with bill code, name and condition labels and a grid. The grid's Enter key
 * goes to doRowEnterPress and an unnamed button goes to doOk on the EnoughSpecialPriceShowAction.
 */
using CarpaClient.PromoForBill;
namespace SelneFen.PromoForBill
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class EnoughSpecialPriceShowForm : Form
    {
        
        internal TextLabel BillCode;
        
        internal TextLabel FullName;
        
        internal TextLabel ReachCondition;
        
        internal XWGrid grid;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.BillCode= this.GetControl<TextLabel>("BillCode");

            this.FullName= this.GetControl<TextLabel>("FullName");

            this.ReachCondition= this.GetControl<TextLabel>("ReachCondition");

            this.grid= this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            EnoughSpecialPriceShowAction action = ((EnoughSpecialPriceShowAction)(this.Action));

            // RowEnterPress hands CancelEventArgs to doRowEnterPress, so that handler can set
            // Cancel. Confirming by button is a separate path through doOk.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            __button1.Click += new System.EventHandler(action.doOk);
        }
    }
}
