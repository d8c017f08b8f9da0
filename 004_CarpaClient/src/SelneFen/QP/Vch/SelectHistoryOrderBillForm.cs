/*
 * Binds a history order picker: an order-state drop-down, a selector, a query button, a grid and a
 * show-bill button. Form loading, querying and showing a bill are routed to the
 * SelectHistoryOrderBillAction.
 */
using CarpaClient.QP.Vch;
namespace SelneFen.QP.Vch
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class SelectHistoryOrderBillForm : Form
    {
        
        internal DropDownEdit orderState;
        
        internal XWSelectorEdit stypeFullName;
        
        internal XWGrid grid;

        internal Button showbill;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.orderState= this.GetControl<DropDownEdit>("orderState");

            this.stypeFullName= this.GetControl<XWSelectorEdit>("stypeFullName");
            Button __button1 = this.GetControl<Button>("__button1");

            this.grid= this.GetControl<XWGrid>("grid");

            this.showbill= this.GetControl<Button>("showbill");
            SelectHistoryOrderBillAction action = ((SelectHistoryOrderBillAction)(this.Action));

            // doFormLoaded runs on the form's Loaded event, apart from any button press.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            __button1.Click += new System.EventHandler(action.doQuery);
            // doShowbill is attached to both the grid's RowDoubleClick and the showbill button, so
            // it receives either control as sender.
            this.grid.RowDoubleClick += new System.EventHandler(action.doShowbill);
            this.showbill.Click += new System.EventHandler(action.doShowbill);
        }
    }
}
