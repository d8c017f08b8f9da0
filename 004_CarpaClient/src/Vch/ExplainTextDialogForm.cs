/*
 * Binds a dialog with a memo editor, a grid and a ReportAction to ExplainTextDialogAction. The
 * only subscription is save's Click, which runs doSave. The other three are exposed through
 * internal fields only.
 */
namespace CarpaClient.Vch {
    using Galbenia.Windows.Controls;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    
    public class ExplainTextDialogForm : Form {
        
        internal MemoEdit explaintxt;
        internal XWGrid grid;
        internal ReportAction printaction;
        internal Button save;
        
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.explaintxt = base.GetControl<MemoEdit>("explaintxt");
            this.grid = base.GetControl<XWGrid>("grid");
            this.printaction = base.GetControl<ReportAction>("printaction");
            this.save = base.GetControl<Button>("save");
            // The cast throws InvalidCastException unless Action is an ExplainTextDialogAction.
            ExplainTextDialogAction action = ((ExplainTextDialogAction)(this.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.save)).Click += new System.EventHandler(action.doSave);
        }
    }
}
