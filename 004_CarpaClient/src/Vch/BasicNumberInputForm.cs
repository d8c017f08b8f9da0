/*
 * Wires a grid input form to BasicNumberInputAction. Starting a cell edit goes through
 * OnCellBeginEdit, and the button held in a local calls Confirm.
 */
namespace CarpaClient.Vch {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class BasicNumberInputForm : Form {
        
        internal XWGrid grid;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.grid = base.GetControl<XWGrid>("grid");
            Button __button1 = base.GetControl<Button>("__button1");
            // CellBeginEdit supplies DataGridCellBeginEditEventArgs, so OnCellBeginEdit receives
            // each edit before it starts.
            BasicNumberInputAction action = ((BasicNumberInputAction)(this.Action));
            ((Galbenia.Windows.Controls.DataGrid)(this.grid)).CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.OnCellBeginEdit);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.Confirm);
        }
    }
}
