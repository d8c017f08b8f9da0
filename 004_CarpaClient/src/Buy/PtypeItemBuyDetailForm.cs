/*
 * Fetches a grid of type RFGrid from CarpaClient.Controls, a print button, a spacer and two
 * unnamed buttons, then wires four grid events and two button clicks to PtypeItemBuyDetailAction.
 * doShowBill is reached from both the grid's NonNextLayerDoubleClick and the second button. The
 * print button and spacer are stored with no handlers here.
 */
namespace CarpaClient.Buy {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Galbenia.Windows.Controls;
    
    
    public partial class PtypeItemBuyDetailForm : Form {
        
        /// <summary>
        /// Unlike most forms' grids this field is CarpaClient.Controls.RFGrid; GetControl below
        /// must be asked for the same type.
        /// </summary>
        internal CarpaClient.Controls.RFGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            PtypeItemBuyDetailAction action = ((PtypeItemBuyDetailAction)(this.Action));
            this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
            // NonNextLayerDoubleClick and button2's click both run doShowBill, so the method sees
            // either the grid or the button as sender.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowBill);
            // RowMouseEnter carries DataGridRowMouseEnterEventArgs, one of three argument types
            // among the grid subscriptions here.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            button1.Click += new System.EventHandler(action.doOrder);
            button2.Click += new System.EventHandler(action.doShowBill);
        }
    }
}
