/*
 * Connects the form's controls to GoodsSaletypeAnalysisDisplay_LineAction. InitializeAction looks
 * up four controls by their layout names and stores them in internal fields, which other code in
 * the same assembly can reach. It then subscribes two action handlers: mouse entry on a grid row
 * runs doRowMouseEnter, and a click on isshowzero runs doshowzero.
 */
namespace CarpaClient.Sale {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class GoodsSaletypeAnalysisDisplay_LineForm : Form {
        
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal Button isshowzero;
        
        
        /// <summary>
        /// With Just My Code enabled, DebuggerNonUserCodeAttribute makes the debugger step over
        /// this wiring method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.isshowzero = base.GetControl<Button>("isshowzero");
            // This cast throws InvalidCastException if the form's Action is any other type. It
            // runs after every lookup, so a wrong pairing fails before any handler is attached.
            GoodsSaletypeAnalysisDisplay_LineAction action = ((GoodsSaletypeAnalysisDisplay_LineAction)(this.Action));
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.isshowzero)).Click += new System.EventHandler(action.doshowzero);
        }
    }
}
