/*
 * Sets up the sale cost detail form by storing its label, grid and print controls. Its one hookup
 * sends the grid's AfterDataBind event to SaleCostFyMxAction.doAfterDataBind.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Sale
{
    public class SaleCostFyMxForm:Form
    {
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            SaleCostFyMxAction action = (SaleCostFyMxAction)this.Action;
           
            // Only the grid's post-binding event is routed. Work that needs the bound rows belongs
            // in doAfterDataBind, not in this initializer.
            this.grid.AfterDataBind += new EventHandler(action.doAfterDataBind);
        }
    }
}
