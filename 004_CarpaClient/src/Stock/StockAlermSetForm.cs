/*
 * Connects this form to a StockAlermSetAction. InitializeAction fetches seven named fields plus
 * three grid number columns and four unnamed buttons, then casts the Action. It binds the form's
 * Loaded event, one shared dochange handler on each of the three columns, and seven button clicks.
 * Because one dochange method serves all three columns, any per-column behaviour must come from
 * its sender or ColumnChangeEventArgs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Stock;

namespace CarpaClient.Stock
{
    public class StockAlermSetForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// Displaystop is a HiddenField and receives no event here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField Displaystop;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnstop;
        internal Galbenia.Windows.Controls.Button btnImport;
        internal Galbenia.Windows.Controls.Button btnSetStock;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Displaystop = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Displaystop");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The three number columns are found by compound names under the grid and kept only in
            // locals. If a lookup yields null, its Change subscription below throws
            // NullReferenceException.
            Galbenia.Windows.Controls.XWNumberColumn grid121212xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn grid121212xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn grid121212xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn3");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The four unnamed buttons are also locals only; each gets a different handler below.
            Galbenia.Windows.Controls.Button window12Form2button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button window12Form2button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button window12Form2button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button window12Form2button4 = this.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.btnstop = this.GetControl<Galbenia.Windows.Controls.Button>("btnstop");
            this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            this.btnSetStock = this.GetControl<Galbenia.Windows.Controls.Button>("btnSetStock");
            StockAlermSetAction action = ((StockAlermSetAction)(this.Action));
            // Loaded and the column Change events are separate events, so the order of these
            // subscriptions does not decide which handler runs first.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // ColumnChangeEventArgs is the typed argument for column Change, so dochange must
            // accept it.
            grid121212xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
            grid121212xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
            grid121212xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.dochange);
            window12Form2button1.Click += new System.EventHandler(action.doFilter);
            window12Form2button2.Click += new System.EventHandler(action.doMutipleSelect);
            window12Form2button3.Click += new System.EventHandler(action.doSetPl);
            window12Form2button4.Click += new System.EventHandler(action.doSetDg);
            // btnstop's handler is btnstopClick, bound like the other buttons; btnPrint and
            // printPannel get no handler.
            this.btnstop.Click += new System.EventHandler(action.btnstopClick);
            this.btnImport.Click += new System.EventHandler(action.doImport);
            this.btnSetStock.Click += new System.EventHandler(action.doSetStock);
        }

        #endregion
    }
}
