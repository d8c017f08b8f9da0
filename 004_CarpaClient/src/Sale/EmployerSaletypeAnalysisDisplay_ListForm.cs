/*
 * Wires a list form with a layered grid, print controls and two unnamed buttons to
 * EmployerSaletypeAnalysisDisplay_ListAction. InitializeAction fetches the controls by name, casts
 * Action to that type, then sends row hover and row double-click from the grid and clicks from the
 * two unnamed buttons to the action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using GProgressBar;

namespace CarpaClient.Sale
{
    public class EmployerSaletypeAnalysisDisplay_ListForm : Form
    {
        
        internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        internal global::Galbenia.Windows.Controls.HSpacer printPannel;
        
        internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
            // The first unnamed button lives only in a local; its click refreshes the grid through
            // doGridRefresh.
            global::Galbenia.Windows.Controls.Button _button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            this.btnPre = this.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            global::Galbenia.Windows.Controls.Button _button2 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if Action is another type, before any handler
            // is attached.
            CarpaClient.Sale.EmployerSaletypeAnalysisDisplay_ListAction action = ((CarpaClient.Sale.EmployerSaletypeAnalysisDisplay_ListAction)(this.Action));
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.RowDoubleClick += new System.EventHandler(action.doRowDoubleClick);
            _button1.Click += new System.EventHandler(action.doGridRefresh);
            // The second unnamed button is fetched after the layer buttons and its click goes to
            // doShowLine.
            _button2.Click += new System.EventHandler(action.doShowLine);
        }
    }
}
